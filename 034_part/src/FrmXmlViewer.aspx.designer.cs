public partial class Forms_FrmXmlViewer
{
    protected System.Web.UI.WebControls.Label LblError;
    protected System.Web.UI.WebControls.FileUpload ofdAttachment1;
    protected System.Web.UI.WebControls.Button BtnView;
    protected System.Web.UI.WebControls.DataGrid Datagrid1;
}

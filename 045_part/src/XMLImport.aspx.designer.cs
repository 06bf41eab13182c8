public partial class Forms_XMLImport
{
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.FileUpload ofdAttachment1;
    protected System.Web.UI.WebControls.TextBox txtClientCode;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender;
    protected System.Web.UI.WebControls.Button btnImport;
}

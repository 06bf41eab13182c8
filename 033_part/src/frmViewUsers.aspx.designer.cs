public partial class Forms_frmViewUsers
{
    protected System.Web.UI.HtmlControls.HtmlTable tblMessage;
    protected System.Web.UI.WebControls.Literal ltMessage;
    protected System.Web.UI.WebControls.Repeater rptOscarNominees;
    protected System.Web.UI.WebControls.Button btnAddUser;
}

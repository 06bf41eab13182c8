public partial class Forms_frmSelectClientMaster
{
    protected System.Web.UI.HtmlControls.HtmlTable tblMessage;
    protected System.Web.UI.WebControls.Literal ltMessage;
    protected System.Web.UI.WebControls.LinkButton lnkGoHome;
    protected System.Web.UI.WebControls.Repeater rptOscarNominees;
}

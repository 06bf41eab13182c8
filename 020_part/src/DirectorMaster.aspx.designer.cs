public partial class Forms_DirectorMaster
{
    protected System.Web.UI.HtmlControls.HtmlTable tblMessage;
    protected System.Web.UI.WebControls.Label ltMessage;
    protected System.Web.UI.WebControls.Button btnImportOtherYear;
    protected System.Web.UI.WebControls.Button btnROC;
    protected System.Web.UI.WebControls.Repeater rptOscarNominees;
}

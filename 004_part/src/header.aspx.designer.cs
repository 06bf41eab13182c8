public partial class Header
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.Image compType;
    protected System.Web.UI.WebControls.Literal ltVersion;
    protected System.Web.UI.WebControls.Literal ltVersion1;
    protected System.Web.UI.WebControls.Label lblCompanyName;
    protected System.Web.UI.WebControls.Label lblSelectClientName;
    protected System.Web.UI.WebControls.Label lblYear;
    protected System.Web.UI.WebControls.Label lblusername;
    protected System.Web.UI.WebControls.LinkButton lblSignout;
    protected System.Web.UI.WebControls.LinkButton lnkGoHome;
}

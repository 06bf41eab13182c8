public partial class key
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.TextBox txtsys;
    protected System.Web.UI.WebControls.TextBox txtkey;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.WebControls.Button Button2;
    protected System.Web.UI.WebControls.Label lblyear;
    protected System.Web.UI.WebControls.Label lblQuery;
}

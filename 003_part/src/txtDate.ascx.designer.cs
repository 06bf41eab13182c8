public partial class Controls_txtDate
{
    protected System.Web.UI.WebControls.TextBox TextBox1;
    protected System.Web.UI.WebControls.Image Image1;
}

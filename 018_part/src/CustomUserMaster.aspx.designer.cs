public partial class Forms_CustomUserMaster
{
    protected System.Web.UI.WebControls.GridView grdeXbace;
}

public partial class Forms_DirectorMasterDetail
{
    protected System.Web.UI.WebControls.TextBox txtDIN;
    protected System.Web.UI.WebControls.TextBox txtFirstName;
    protected System.Web.UI.WebControls.TextBox txtMiddleName;
    protected System.Web.UI.WebControls.TextBox txtLastName;
    protected System.Web.UI.WebControls.TextBox TextBox1;
    protected System.Web.UI.WebControls.TextBox txtDesignation;
    protected System.Web.UI.WebControls.TextBox txtQualification;
    protected System.Web.UI.WebControls.Button btnSave;
}

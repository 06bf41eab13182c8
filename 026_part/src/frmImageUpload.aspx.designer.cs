public partial class CMS_Forms_Advertise_frmImageUpload
{
    protected System.Web.UI.WebControls.Label lblMessage;
    protected System.Web.UI.WebControls.DropDownList ddlCompany;
    protected System.Web.UI.WebControls.FileUpload file1;
    protected System.Web.UI.WebControls.Image img1;
    protected System.Web.UI.WebControls.TextBox txtDescription;
    protected System.Web.UI.WebControls.Button btnSubmit;
}

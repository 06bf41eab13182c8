public partial class CMS_Company_frmAddCompany
{
    protected System.Web.UI.WebControls.Label lblMessage;
    protected System.Web.UI.WebControls.TextBox txtCompanyName;
    protected System.Web.UI.WebControls.TextBox txtCompanyId;
    protected System.Web.UI.WebControls.TextBox txtOfficeNo;
    protected System.Web.UI.WebControls.TextBox txtBuildingNo;
    protected System.Web.UI.WebControls.TextBox txtBuildingName;
    protected System.Web.UI.WebControls.TextBox txtArea;
    protected System.Web.UI.WebControls.DropDownList ddlCountry;
    protected System.Web.UI.WebControls.DropDownList ddlState;
    protected System.Web.UI.WebControls.DropDownList ddlCity;
    protected System.Web.UI.WebControls.TextBox txtPin;
    protected System.Web.UI.WebControls.Button btnsave;
}

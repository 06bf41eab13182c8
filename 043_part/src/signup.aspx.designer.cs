public partial class frmSign_Up
{
    protected System.Web.UI.HtmlControls.HtmlTable tbStep;
    protected System.Web.UI.WebControls.Label lblMessage;
    protected System.Web.UI.WebControls.TextBox txtCompanyName;
    protected System.Web.UI.WebControls.TextBox txtCompanyId;
    protected System.Web.UI.WebControls.LinkButton lbkbtnCheckComanyId;
    protected System.Web.UI.HtmlControls.HtmlTableRow trCheck;
    protected System.Web.UI.WebControls.Label lblAvailable;
    protected System.Web.UI.WebControls.TextBox txtOfficeNo;
    protected System.Web.UI.WebControls.TextBox txtBuildingName;
    protected System.Web.UI.WebControls.TextBox txtBuildingNo;
    protected System.Web.UI.WebControls.TextBox txtArea;
    protected System.Web.UI.WebControls.DropDownList ddlCountry;
    protected System.Web.UI.WebControls.DropDownList ddlState;
    protected System.Web.UI.WebControls.DropDownList ddlCity;
    protected System.Web.UI.WebControls.TextBox txtPin;
    protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender20;
    protected System.Web.UI.WebControls.TextBox txtFirstName;
    protected System.Web.UI.WebControls.TextBox txtLastName;
    protected System.Web.UI.WebControls.TextBox txtUserName;
    protected System.Web.UI.WebControls.TextBox txtPassword;
    protected System.Web.UI.WebControls.DropDownList ddlSecreatQuestion;
    protected System.Web.UI.WebControls.TextBox txtAnswer;
    protected System.Web.UI.WebControls.TextBox txtPhone;
    protected System.Web.UI.WebControls.TextBox txtMobile;
    protected System.Web.UI.WebControls.TextBox txtEmail;
    protected System.Web.UI.WebControls.CheckBox chkTermsConditions;
    protected MSCaptcha.CaptchaControl ccJoin;
    protected System.Web.UI.WebControls.ImageButton lnlbtnCaptch;
    protected System.Web.UI.WebControls.TextBox txtVerify;
    protected System.Web.UI.WebControls.Button btnsave;
    protected System.Web.UI.WebControls.Button btnCancel;
}

public partial class Forms_frmAddNewUser
{
    protected System.Web.UI.WebControls.Label lblUSer;
    protected System.Web.UI.WebControls.Label lblMessage;
    protected System.Web.UI.WebControls.TextBox txtUserId;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender1;
    protected System.Web.UI.WebControls.LinkButton lbkbtnCheckComanyId;
    protected System.Web.UI.WebControls.Label lblAvailable;
    protected System.Web.UI.WebControls.TextBox txtFirstName;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender4;
    protected System.Web.UI.WebControls.TextBox txtLastName;
    protected System.Web.UI.WebControls.ListBox lstboxGroup;
    protected System.Web.UI.WebControls.Button btnAdd;
    protected System.Web.UI.WebControls.Button btnAddAll;
    protected System.Web.UI.WebControls.Button btnRemove;
    protected System.Web.UI.WebControls.Button btnRemoveAll;
    protected System.Web.UI.WebControls.ListBox lstboxGroup1;
    protected System.Web.UI.WebControls.TextBox txtPassword;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator16;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender15;
    protected System.Web.UI.WebControls.TextBox txtConfirmPass;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator17;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender16;
    protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender21;
    protected System.Web.UI.WebControls.Button btnSave;
    protected System.Web.UI.WebControls.Button btnReset;
    protected System.Web.UI.WebControls.Button btnCancel;
    protected System.Web.UI.UpdatePanel Panel1;
}

public partial class Forms_frnAddNewGroup
{
    protected System.Web.UI.WebControls.Label lblgroup;
    protected System.Web.UI.WebControls.Label lblMessage;
    protected System.Web.UI.WebControls.TextBox txtGroupName;
    protected System.Web.UI.WebControls.LinkButton lbkbtnCheckGroupId;
    protected System.Web.UI.WebControls.Label lblAvailable;
    protected System.Web.UI.WebControls.TextBox txtDesc;
    protected System.Web.UI.WebControls.ListBox lstboxGroup;
    protected System.Web.UI.WebControls.Button btnAdd;
    protected System.Web.UI.WebControls.Button btnAddAll;
    protected System.Web.UI.WebControls.Button btnRemove;
    protected System.Web.UI.WebControls.Button btnRemoveAll;
    protected System.Web.UI.WebControls.ListBox lstboxGroup1;
    protected System.Web.UI.WebControls.Repeater rptSettingPermission;
    protected System.Web.UI.WebControls.Repeater rptCompanyClient;
    protected System.Web.UI.WebControls.Repeater rptDescription;
    protected System.Web.UI.WebControls.Button btnSave;
    protected System.Web.UI.WebControls.Button btnReset;
    protected System.Web.UI.WebControls.Button btnCancel;
}

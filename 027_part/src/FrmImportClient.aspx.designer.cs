public partial class Forms_FrmImportClient
{
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.CheckBox ChkWithPreYear;
    protected System.Web.UI.WebControls.DropDownList CmbClientNameTo;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender2;
    protected System.Web.UI.WebControls.DropDownList ddlReportTypeTo;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender3;
    protected System.Web.UI.WebControls.DropDownList CmbClientNameFrom;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender;
    protected System.Web.UI.WebControls.DropDownList ddlReportTypeFrom;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender4;
    protected System.Web.UI.WebControls.CheckBoxList chkImportList;
    protected System.Web.UI.WebControls.Button BtnProceed;
    protected System.Web.UI.WebControls.Button BtnCancel;
}

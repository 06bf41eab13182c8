/// <summary>
/// Creates or edits one client record for the company held in session. On first load, Page_Load
/// checks the session and rights and fills the lookup lists; in edit mode (an Id in the query
/// string) it also loads the stored client through FillForm and getProperty. btnSave's text doubles
/// as the mode flag: "Save" inserts and "Update" updates, both after setProperty copies the
/// controls into CPClientMasterObj. Country, state and district lists cascade through the two
/// SelectedIndexChanged handlers, which other methods also call directly to rebuild the dependent
/// lists. The link buttons check whether a code or CIN is taken, or fetch company details by CIN.
/// </summary>
public class Forms_frmClientMaster : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    
    protected global::System.Web.UI.WebControls.Label Label1;
    
    protected global::System.Web.UI.WebControls.Label lblAvailable;
    
    protected global::System.Web.UI.WebControls.TextBox txtClientCode;
    
    protected global::System.Web.UI.WebControls.LinkButton lnkCheckCode;
    
    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvClientCode;
    
    protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender;
    
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator11;
    
    protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender17;
    
    protected global::System.Web.UI.WebControls.TextBox txtCinNummber;
    
    protected global::System.Web.UI.WebControls.LinkButton lnkGetDetail;
    
    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvCinNumber;
    
    protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender1;
    
    protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
    
    protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender13;
    
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator10;
    
    protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender16;
    
    protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
    
    protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender15;
    
    protected global::System.Web.UI.UpdatePanel test;
    
    protected global::System.Web.UI.UpdateProgress UpdProgress;
    
    protected global::System.Web.UI.WebControls.TextBox txtClientCompanyName;
    
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
    
    protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender2;
    
    protected global::System.Web.UI.WebControls.TextBox txtAddress1;
    
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
    
    protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender3;
    
    protected global::System.Web.UI.WebControls.TextBox txtAddress2;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlCountryList;
    
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
    
    protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender4;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlState;
    
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
    
    protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender5;
    
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    
    protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlDistrict;
    
    protected global::System.Web.UI.WebControls.TextBox txtCity;
    
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
    
    protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender6;
    
    protected global::System.Web.UI.WebControls.TextBox txtPinCode;
    
    protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBox1;
    
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
    
    protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender7;
    
    protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
    
    protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender8;
    
    protected global::System.Web.UI.WebControls.TextBox txtEmailId;
    
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
    
    protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender9;
    
    protected global::System.Web.UI.WebControls.RegularExpressionValidator regexpName;
    
    protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender10;
    
    protected global::System.Web.UI.WebControls.TextBox txtAccountNumber;
    
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
    
    protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender11;
    
    protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
    
    protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender14;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlTaxonomyList;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlTypeofCompany;
    
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator12;
    
    protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender18;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlHavingShareCapital;
    
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator13;
    
    protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender19;
    
    protected global::System.Web.UI.WebControls.RadioButtonList rbClassofCompany;
    
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator14;
    
    protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender20;
    
    protected global::Controls_txtDate DateofIncorporation;
    
    protected global::System.Web.UI.WebControls.DropDownList ddlCompanyType;
    
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator9;
    
    protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender12;
    
    protected global::System.Web.UI.WebControls.Button btnSave;
    
    protected global::System.Web.UI.UpdatePanel UpdatePanel2;
    
    protected global::System.Web.UI.WebControls.Button btnReset;
    
    protected global::System.Web.UI.WebControls.Button btnCancel;
    
    protected global::System.Web.UI.UpdateProgress UpdateProgress2;
    
    protected global::System.Web.UI.WebControls.HiddenField hfId;
    
    protected global::System.Web.UI.UpdatePanel up1;
    
    private global::BLayer.clsCPfrmClientMaster CPClientMasterObj = new global::BLayer.clsCPfrmClientMaster();
    
    private global::BLayer.clsFrmClientMaster clsCMObj = new global::BLayer.clsFrmClientMaster();
    
    private global::BLayer.clsFillControl FillCtrlObj = new global::BLayer.clsFillControl();
    
    private global::clsDBOperation objMain = new global::clsDBOperation();
    
    private global::BLayer.clsfrmGroupPermissions Permission = new global::BLayer.clsfrmGroupPermissions();
    
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected global::System.Web.HttpApplication ApplicationInstance {
        get {
            return this.Context.ApplicationInstance;
        }
    }
    
    protected void btnReset_Click(object sender, global::System.EventArgs e) {
        // Redirects to the same URL, so the browser makes a fresh GET and the !IsPostBack path
        // runs again. Passing true ends the current response. An Id in the query string survives,
        // so edit mode reloads the stored record rather than blanking it.
        Response.Redirect(Request.Url.AbsoluteUri, true);
    }
    
    protected void Page_Load(object sender, global::System.EventArgs e) {
        // Without CompID in session, a script opens the start page in the parent frame and the
        // method stops before any Session value is converted.
        if (Session["CompID"] == null) {
            Response.Write("<script>window.open('../default.aspx?_action=_session_false','_parent');</script>");
            return;
        }
        // Postbacks keep control state from view state, so lists and loaded values are built only
        // on the first request.
        if (IsPostBack) {
            return;
        }
        // No Id means create mode, which is allowed only when UserRights for "Create Company"
        // returns exactly 1; any other value redirects to the message page.
        if (Request.QueryString["Id"] == null) {
            bool isUnregistered = !global::clsVersion.GetRegURM(Session["RegProduct"].ToString(), Session["RegValue"].ToString());
            int rights = Permission.UserRights(global::System.Convert.ToInt32(Session["UserID"].ToString()), "Create Company", isUnregistered);
            if (rights == 1) {
                FillDropDown();
                // Sets the mode flag that SaveData and both uniqueness checks read on later
                // postbacks; the text persists through view state.
                btnSave.Text = "Save";
            } else {
                Response.Redirect("~/forms/Mesage.aspx?MessageId=Insert");
            }
            return;
        }
        // The lists must be filled before FillForm, because getProperty selects items by value and
        // needs them to exist.
        FillDropDown();
        // Keeps the client id on the page so postbacks, which skip this branch, can still read it
        // through hfId.
        hfId.Value = Request.QueryString["Id"].ToString();
        FillForm();
        global::System.Collections.Hashtable parameters = new global::System.Collections.Hashtable();
        parameters.Add("Action", "Check");
        parameters.Add("uCompID", new global::System.Guid(Session["CompID"].ToString()));
        parameters.Add("nClientId", Request.QueryString["Id"].ToString());
        parameters.Add("sFinYear", Session["FinYear"].ToString());
        // Runs spCIN with Action "Check" for this company, client and financial year. Any returned
        // row locks the CIN box, so a CIN already in use there cannot be edited.
        global::System.Data.DataSet cinData = objMain.GetDataSet("spCIN", global::System.Data.CommandType.StoredProcedure, parameters);
        if (cinData.Tables[0].Rows.Count > 0) {
            txtCinNummber.Enabled = false;
        }
    }
    
    protected void FillForm() {
        // hfId must hold a value that fits Int16; Convert.ToInt16 throws on text or on numbers
        // beyond 32767.
        global::BLayer.clsCPfrmClientMaster client = clsCMObj.GetClientListByClientId(new global::System.Guid(Session["CompID"].ToString()), global::System.Convert.ToInt16(hfId.Value));
        getProperty(client);
        // Switches the page to update mode for SaveData and the uniqueness checks.
        btnSave.Text = "Update";
    }
    
    protected void FillDropDown() {
        FillCtrlObj.FillItemList(ddlTaxonomyList, 1);
        // Preselects the second taxonomy item (index 1), which assumes FillItemList added at least
        // two items.
        ddlTaxonomyList.SelectedIndex = 1;
        FillCtrlObj.FillItemList(ddlCompanyType, 2);
        FillCtrlObj.FillItemList(ddlTypeofCompany, 3);
        FillCtrlObj.FillItemList(ddlHavingShareCapital, 4);
        FillCtrlObj.FillItemList(rbClassofCompany, 5);
        // Loads the countries with "India" passed as the country argument, then runs the country
        // handler so state and district lists match that country. The handler ignores sender and
        // e, so nulls are accepted.
        FillCtrlObj.FillTxContory(ddlCountryList, "India", false);
        ddlCountryList_SelectedIndexChanged(null, null);
    }
    
    protected void SaveData() {
        bool isUnregistered = !global::clsVersion.GetRegURM(Session["RegProduct"].ToString(), Session["RegValue"].ToString());
        // Any result other than -1 continues; with -1 the redirect ends the response before
        // anything is saved.
        int rights = Permission.UserRights(global::System.Convert.ToInt32(Session["UserID"].ToString()), "Modify Company", isUnregistered);
        if (rights == -1) {
            Response.Redirect("~/forms/Mesage.aspx?MessageId=Edit");
        }
        setProperty();
        string result;
        // The button text picks the operation: "Save" inserts a new client and anything else
        // updates the client whose id is in hfId.
        if (btnSave.Text == "Save") {
            result = clsCMObj.InsertClientMaster(CPClientMasterObj);
        } else {
            result = clsCMObj.UpdateClientMaster(global::System.Convert.ToInt16(hfId.Value), CPClientMasterObj);
        }
        // Success is recognised only by exact message text from the business layer; any other
        // string falls through to the client-side message.
        if (result == "Client Inserted Successfully") {
            Response.Redirect("frmSelectClientMaster.aspx?Action=Insert");
            return;
        }
        if (result == "Client Information Update Successfully") {
            // Doubles single quotes so a quote in the year text stays inside the SQL string
            // literal below.
            string finYear = Session["FinYear"].ToString().Replace("'", "''");
            // The Int16 and Guid round trips make both values throw unless they parse, and give
            // them a normalised text form before they are joined into the query.
            string clientId = global::System.Convert.ToInt16(hfId.Value).ToString();
            string compId = new global::System.Guid(Session["CompID"].ToString()).ToString();
            // Copies the updated company name, CIN, account number, full address and taxonomy type
            // from vwClientMaster into the tblMCA610000 row that matches this company, client and
            // session financial year, so both stores agree after an edit.
            string query = "UPDATE tblMCA610000 SET tblMCA610000.NameOfCompany = CM.sCompanyName , tblMCA610000.CorporateIdentityNumber = Cm.sCIN, tblMCA610000.PermanentAccountNumberOfEntity = CM.sPermanentAccountNo,  tblMCA610000.AddressOfRegisteredOfficeOfCompany = CM.FullAddress, tblMCA610000.TypeOfIndustry =CM.TaxonomyType   from tblMCA610000 GI  INNER JOIN vwClientMaster CM ON GI.uCompID = Cm.uCompID And GI.nClientId = Cm.nClientId  WHERE GI.sFinYear = '"
                + finYear + "'  AND CM.nClientId = '" + clientId + "' AND CM.uCompID = '" + compId + "'";
            objMain.ExecuteNonQuery(query);
            Response.Redirect("frmSelectClientMaster.aspx?Action=Edit");
            return;
        }
        // Shows any other result, including failure text, through the page's ShowMessage script,
        // with the result placed between single quotes.
        global::System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "key", "ShowMessage('" + result + "','');", true);
    }
    
    protected void ResetControl() {
        txtClientCode.Text = "";
        txtCinNummber.Text = "";
        txtClientCompanyName.Text = "";
        txtAddress1.Text = "";
        txtAddress2.Text = "";
        txtCity.Text = "";
        // Rebuilding the lists resets the country, state, district and taxonomy selections to
        // their initial defaults as well.
        FillDropDown();
        txtPinCode.Text = "";
        txtEmailId.Text = "";
        txtAccountNumber.Text = "";
        ddlCompanyType.SelectedIndex = 0;
    }
    
    protected void ddlCountryList_SelectedIndexChanged(object sender, global::System.EventArgs e) {
        // The state list is rebuilt from the chosen country, then the district list from whatever
        // state is now selected. Skipping the second step would leave districts that belong to the
        // previous state.
        FillCtrlObj.FillTxState(ddlState, ddlCountryList.SelectedItem.Value, true);
        FillCtrlObj.FillTxDistrict(ddlDistrict, ddlState.SelectedItem.Value, true);
        ddlState.Focus();
    }
    
    protected void ddlState_SelectedIndexChanged(object sender, global::System.EventArgs e) {
        // ddlState must have a selected item; SelectedItem is null on an empty list and .Value
        // would throw.
        FillCtrlObj.FillTxDistrict(ddlDistrict, ddlState.SelectedItem.Value, true);
        ddlDistrict.Focus();
    }
    
    protected void lnkCheckCode_Click(object sender, global::System.EventArgs e) {
        bool exists;
        // In create mode the code is checked across the whole company; in edit mode the edited
        // record's id is passed as well.
        if (btnSave.Text == "Save") {
            exists = clsCMObj.IsExistClientFromCode(txtClientCode.Text, new global::System.Guid(Session["CompID"].ToString()));
        } else {
            exists = clsCMObj.IsExistClientFromCode(txtClientCode.Text, new global::System.Guid(Session["CompID"].ToString()), global::System.Convert.ToInt16(hfId.Value));
        }
        if (exists) {
            lblAvailable.Text = "Client Code Already Exist!";
            lblAvailable.ForeColor = global::System.Drawing.Color.Red;
        } else {
            lblAvailable.Text = "Client Code Available!";
            lblAvailable.ForeColor = global::System.Drawing.Color.Green;
        }
    }
    
    protected void lnkGetDetail_Click(object sender, global::System.EventArgs e) {
        // The lookup result is treated as '|' separated segments: 0 name, 1 and 2 address lines, 4
        // state, 5 city, 6 pin, 7 email, with 3 unused. Fewer than eight segments makes the
        // indexing throw.
        string details = objMain.GetDetailsOnline(txtCinNummber.Text).ToString();
        string[] parts = details.Split('|');
        txtClientCompanyName.Text = parts[0];
        txtAddress1.Text = parts[1];
        txtAddress2.Text = parts[2];
        // Selects the state whose text equals segment 4 in upper case. Calling the state handler
        // afterwards reloads the district list for that state.
        ddlState.SelectedIndex = ddlState.Items.IndexOf(ddlState.Items.FindByText(parts[4].ToUpper()));
        ddlState_SelectedIndexChanged(sender, e);
        txtCity.Text = parts[5];
        txtPinCode.Text = parts[6];
        txtEmailId.Text = parts[7];
        // An empty name segment marks an unknown CIN; the fields above have already been
        // overwritten with the empty values by then.
        if (parts[0] == "") {
            lblAvailable.Text = "Invalid CIN!";
        }
    }
    
    protected void LinkButton1_Click(object sender, global::System.EventArgs e) {
        bool exists;
        // Same create or edit split as lnkCheckCode_Click, applied to the CIN text.
        if (btnSave.Text == "Save") {
            exists = clsCMObj.IsExistClientFromCINNumber(txtCinNummber.Text, new global::System.Guid(Session["CompID"].ToString()));
        } else {
            exists = clsCMObj.IsExistClientFromCINNumber(txtCinNummber.Text, new global::System.Guid(Session["CompID"].ToString()), global::System.Convert.ToInt16(hfId.Value));
        }
        lblAvailable.Text = exists ? "CIN Already Exist!" : "CIN Available!";
    }
    
    protected void btnSave_Click(object sender, global::System.EventArgs e) {
        SaveData();
    }
    
    private void setProperty() {
        CPClientMasterObj.uCompID = new global::System.Guid(Session["CompID"].ToString());
        CPClientMasterObj.sClientCode = txtClientCode.Text.ToString().Trim();
        // CIN and the account number are stored in upper case and email in lower case, so
        // getProperty shows them in the same case.
        CPClientMasterObj.sCIN = txtCinNummber.Text.ToString().ToUpper().Trim();
        CPClientMasterObj.sCompanyName = txtClientCompanyName.Text.ToString().Trim();
        CPClientMasterObj.sAddress1 = txtAddress1.Text.ToString().Trim();
        CPClientMasterObj.sAddress2 = txtAddress2.Text.ToString().Trim();
        // Each list value is converted with Convert.ToInt16, so every list must have a selected
        // item whose value is numeric and within Int16 range.
        CPClientMasterObj.nCountryId = global::System.Convert.ToInt16(ddlCountryList.SelectedItem.Value);
        CPClientMasterObj.nStateId = global::System.Convert.ToInt16(ddlState.SelectedItem.Value);
        CPClientMasterObj.sCityName = txtCity.Text.ToString();
        CPClientMasterObj.nDistrictId = global::System.Convert.ToInt16(ddlDistrict.SelectedItem.Value);
        CPClientMasterObj.sPinCode = txtPinCode.Text.ToString().Trim();
        CPClientMasterObj.sEmailId = txtEmailId.Text.ToString().ToLower().Trim();
        CPClientMasterObj.sPermanentAccountNo = txtAccountNumber.Text.ToString().ToUpper().Trim();
        CPClientMasterObj.nTaxonomyId = global::System.Convert.ToInt16(ddlTaxonomyList.SelectedItem.Value);
        CPClientMasterObj.nCompanyType = global::System.Convert.ToInt16(ddlCompanyType.SelectedItem.Value);
        // Every save writes status 1.
        CPClientMasterObj.nStatus = 1;
        CPClientMasterObj.nTypeofCompany = global::System.Convert.ToInt16(ddlTypeofCompany.SelectedItem.Value);
        CPClientMasterObj.nHavingShareCapital = global::System.Convert.ToInt16(ddlHavingShareCapital.SelectedItem.Value);
        CPClientMasterObj.nClassofCompany = global::System.Convert.ToInt16(rbClassofCompany.SelectedItem.Value);
        // An empty date is stored as 1900-01-01, and getProperty turns that exact value back into
        // an empty box. Example: a blank box saves 1900/01/01, and reloading compares it with
        // "01/01/1900", which reads the same under day-first or month-first parsing, so the box
        // shows blank again.
        if (DateofIncorporation.Text != "") {
            CPClientMasterObj.dDateofIncorporation = global::System.Convert.ToDateTime(DateofIncorporation.Text);
        } else {
            CPClientMasterObj.dDateofIncorporation = global::System.Convert.ToDateTime("1900/01/01");
        }
    }
    
    /// <summary>
    /// The parameter shares the field's name and hides it, so these lines read the loaded client
    /// rather than the page's transfer object.
    /// </summary>
    private void getProperty(global::BLayer.clsCPfrmClientMaster CPClientMasterObj) {
        txtClientCode.Text = CPClientMasterObj.sClientCode;
        txtCinNummber.Text = CPClientMasterObj.sCIN.ToString().ToUpper();
        txtClientCompanyName.Text = CPClientMasterObj.sCompanyName;
        txtAddress1.Text = CPClientMasterObj.sAddress1;
        txtAddress2.Text = CPClientMasterObj.sAddress2;
        // The selections go in cascade order: country, then rebuild states, then state, then
        // rebuild districts, then district. Setting the district before its list is rebuilt would
        // be lost when the handler refills it.
        ddlCountryList.SelectedValue = CPClientMasterObj.nCountryId.ToString();
        ddlCountryList_SelectedIndexChanged(null, null);
        ddlState.SelectedValue = CPClientMasterObj.nStateId.ToString();
        ddlState_SelectedIndexChanged(null, null);
        txtCity.Text = CPClientMasterObj.sCityName;
        ddlDistrict.SelectedValue = CPClientMasterObj.nDistrictId.ToString();
        txtPinCode.Text = CPClientMasterObj.sPinCode;
        txtEmailId.Text = CPClientMasterObj.sEmailId.ToString().ToLower();
        txtAccountNumber.Text = CPClientMasterObj.sPermanentAccountNo.ToString().ToUpper();
        ddlTaxonomyList.SelectedValue = CPClientMasterObj.nTaxonomyId.ToString();
        ddlCompanyType.SelectedValue = CPClientMasterObj.nCompanyType.ToString();
        ddlTypeofCompany.SelectedValue = CPClientMasterObj.nTypeofCompany.ToString();
        ddlHavingShareCapital.SelectedValue = CPClientMasterObj.nHavingShareCapital.ToString();
        rbClassofCompany.SelectedValue = CPClientMasterObj.nClassofCompany.ToString();
        if (CPClientMasterObj.dDateofIncorporation == global::System.Convert.ToDateTime("01/01/1900")) {
            DateofIncorporation.Text = "";
        } else {
            // Non-placeholder dates are shown as day, abbreviated month and four-digit year,
            // separated by '/'.
            DateofIncorporation.Text = global::System.Convert.ToDateTime(CPClientMasterObj.dDateofIncorporation).ToString("dd/MMM/yyyy");
        }
    }
}

/*
 * Creates a new user group or, when the query string carries an ID, edits that group. Page_Load
 * checks the session, the "Create Group" right and the GetRegURM registration check, then fills
 * the name and description and binds three permission repeaters and two user list boxes. The add
 * and remove buttons move user names between lstboxGroup and lstboxGroup1. On save, the names in
 * lstboxGroup1, the name and description in Prop, and the three repeaters go to frmGroup.Save or
 * Update. Every handler shares the three fields, and setProperty must run before Prop is read.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using BLayer;
using DbLayer;


public partial class Forms_frnAddNewGroup : System.Web.UI.Page
{
    /// <summary>
    /// Holds company id, group name and description; setProperty copies them from the session and
    /// text boxes before Save, Update and GetGroupId read it.
    /// </summary>
    clsCPfrmGroupPermission Prop = new clsCPfrmGroupPermission();
    clsFillControl fillCtrl = new clsFillControl();
    clsfrmGroupPermissions frmGroup = new clsfrmGroupPermissions();

    protected void Page_Load(object sender, EventArgs e)
    {

        // Without a company in session, the script sends the parent frame to the default page and
        // Response.End stops all further page processing.
        if (Session["CompID"] == null)
        {
            Response.Write("<script>window.open('../default.aspx?_action=_session_false','_parent');</script>");
            Response.End();
            return;
        }
        // Controls are filled only on the first request; on postbacks the list boxes and repeaters
        // keep their posted-back state, so moves made with the buttons survive until save.
        if (!IsPostBack)
        {
            if (Request.QueryString["ID"] == null)
            {
                // UserRights receives the negated registration result; only a return value of 1
                // lets the page open for adding.
                int Nouser = frmGroup.UserRights(Convert.ToInt32(Session["UserID"].ToString()), "Create Group", !clsVersion.GetRegURM(Session["RegProduct"].ToString(), Session["RegValue"].ToString()));
                if (Nouser == 1) 
                {
                    if (!clsVersion.GetRegURM(Session["RegProduct"].ToString(), Session["RegValue"].ToString()))
                    {
                        Response.Redirect("~/forms/Mesage.aspx?MessageId=Registration");
                        return;
                    }
                    else
                    {
                        fillForm();
                        fillControls();
                    }                
                }
                else
                {
                    Response.Redirect("~/forms/Mesage.aspx?MessageId=Insert");
                    return;
                }
               }
            else
            {
                // Edit mode runs the same two checks in the opposite order: rights first, then
                // registration, each with its own message page.
                if (frmGroup.UserRights(Convert.ToInt32(Session["UserID"].ToString()), "Create Group", !clsVersion.GetRegURM(Session["RegProduct"].ToString(), Session["RegValue"].ToString())) != 1)
                {
                    Response.Redirect("~/forms/Mesage.aspx?MessageId=Edit");
                    return;
                }
                if (!clsVersion.GetRegURM(Session["RegProduct"].ToString(), Session["RegValue"].ToString()))
                {
                    Response.Redirect("~/forms/Mesage.aspx?MessageId=Registration");
                    return;
                }
                else
                {

                    fillForm();
                    fillControls();
                }
            }
            
        }
    }

    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {

            // In add mode a name already used in the company shows the GroupExist message and
            // saves nothing.
            if (Request.QueryString["ID"] == null)
            {
                if (!frmGroup.GroupExist(txtGroupName.Text, Session["CompID"].ToString()))
                {
                    setProperty();
                    frmGroup.Save(Prop, FillPermission(), rptSettingPermission, rptCompanyClient,rptDescription);
                    Response.Redirect("~/forms/frmviewAllGroups.aspx?Action=Insert");
                }
                else
                {
                    lblMessage.Text = Resources.Message.GroupExist;
                }
            }
            else
            {
                // Rights are checked again here because Page_Load checks them only on the first
                // request, not on the postback that runs this handler.
                if (frmGroup.UserRights(Convert.ToInt32(Session["UserID"].ToString()), "Create Group", !clsVersion.GetRegURM(Session["RegProduct"].ToString(), Session["RegValue"].ToString())) != 1)
                {
                    Response.Redirect("~/forms/Mesage.aspx?MessageId=Edit");
                    return;
                }
                // CheckOtherGroupExist also receives this group's own ID along with the name and
                // company.
                if (!frmGroup.CheckOtherGroupExist(txtGroupName.Text, Session["CompID"].ToString(), Request.QueryString["ID"].ToString()))
                {
                    setProperty();
                    frmGroup.Update(Prop, FillPermission(), rptSettingPermission, rptCompanyClient, rptDescription, Request.QueryString["ID"].ToString());
                    Response.Redirect("~/forms/frmviewAllGroups.aspx?Action=Edit");
                }
                else
                {
                    lblMessage.Text = "Group already exist, Please check";
                }
            }
        }
        catch (Exception ee)
        {
            // Any exception from the checks or the save shows its message on the page instead of
            // redirecting.
            lblMessage.Text = ee.Message.ToString();
        }


    }

    protected void btnCancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/forms/frmviewAllGroups.aspx");

    }

    /// <summary>
    /// Moves the selected names from lstboxGroup to lstboxGroup1.
    /// </summary>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        ArrayList a = new ArrayList();
        for (int i = 0; i < lstboxGroup.Items.Count; i++)
        {
            if (lstboxGroup.Items[i].Selected)
            {
                a.Add(lstboxGroup.Items[i].Text);
                // The i-- makes the loop look at the same index again, because the next item has
                // shifted into it. Example: with A, B, C and A and B selected, A is removed at 0,
                // then B, now at 0, is removed, then C is kept.
                lstboxGroup.Items.RemoveAt(i--);
            }
        }

        // Names are appended in their old order; only the text is carried, so the new items have
        // the text as their value.
        for (int i = 0; i < a.Count; i++)
        {
            lstboxGroup1.Items.Add(a[i].ToString());
        }

    }
    /// <summary>
    /// Moves every name at once, with no regard to selection.
    /// </summary>
    protected void btnAddAll_Click(object sender, EventArgs e)
    {
        ArrayList a = new ArrayList();
        for (int i = 0; i < lstboxGroup.Items.Count; i++)
        {
            a.Add(lstboxGroup.Items[i].Text);
        }
        lstboxGroup.Items.Clear();
        for (int i = 0; i < a.Count; i++)
        {
            lstboxGroup1.Items.Add(a[i].ToString());
        }
    }
    /// <summary>
    /// Mirror of btnAdd_Click, moving the selected names back from lstboxGroup1 to lstboxGroup.
    /// </summary>
    protected void btnRemove_Click(object sender, EventArgs e)
    {
        ArrayList a = new ArrayList();

        for (int i = 0; i < lstboxGroup1.Items.Count; i++)
        {
            if (lstboxGroup1.Items[i].Selected)
            {
                a.Add(lstboxGroup1.Items[i].Text);
                lstboxGroup1.Items.RemoveAt(i--);
            }
        }

        for (int i = 0; i < a.Count; i++)
        {
            lstboxGroup.Items.Add(a[i].ToString());
        }

    }
    /// <summary>
    /// Mirror of btnAddAll_Click in the other direction.
    /// </summary>
    protected void btnRemoveAll_Click(object sender, EventArgs e)
    {
        ArrayList a = new ArrayList();
        for (int i = 0; i < lstboxGroup1.Items.Count; i++)
        {
            a.Add(lstboxGroup1.Items[i].Text);
        }
        lstboxGroup1.Items.Clear();
        for (int i = 0; i < a.Count; i++)
        {
            lstboxGroup.Items.Add(a[i].ToString());
        }


    }
    #region Fill Form

    /// <summary>
    /// Each repeater is bound to data with no group in add mode, or to the group named by ID in
    /// edit mode.
    /// </summary>
    private void fillControls()
    {
        if (Request.QueryString["ID"] == null)
        {
            lblgroup.Text = "Add New Group";
            rptSettingPermission.DataSource = fillCtrl.fillGroupRepeater();
            
        }
        else
        {
            lblgroup.Text = "Edit Group";
            btnSave.Text = "Update";
            rptSettingPermission.DataSource = fillCtrl.fillGroupRepeater(Request.QueryString["ID"].ToString());
        }
        rptSettingPermission.DataBind();

        if (Request.QueryString["ID"] == null)
        {
            rptCompanyClient.DataSource = fillCtrl.fillClientMasterRepeater(new Guid(Session["CompID"].ToString()));
        }
        else
        {
            // setProperty reads the text boxes that fillForm has just filled with the stored name,
            // so fillForm must run before this method for GetGroupId to find the group.
            setProperty();
            int GroupId=frmGroup.GetGroupId(Prop);
            rptCompanyClient.DataSource = fillCtrl.fillClientMasterRepeater(new Guid(Session["CompID"].ToString()) ,GroupId.ToString());
        }
        // rptCompanyClient_ItemDataBound runs during this DataBind and reads Session["Action"]
        // before it is cleared further down.
        rptCompanyClient.DataBind();

        if (Request.QueryString["ID"] == null)
        {
            rptDescription.DataSource = fillCtrl.fillClientPermissionRepeater();
        }
        else
        {
            rptDescription.DataSource = fillCtrl.fillClientPermissionRepeater(Request.QueryString["ID"].ToString(), new Guid(Session["CompID"].ToString()));
        }
        rptDescription.DataBind();



        // In edit mode, members fill lstboxGroup1 and all company users fill lstboxGroup, then
        // each member's name is taken out of lstboxGroup so no name appears in both boxes.
        if (Request.QueryString["ID"] != null)
        {
            fillCtrl.fillUserListBox(lstboxGroup1, Session["CompID"].ToString(), Request.QueryString["ID"].ToString());
            fillCtrl.fillUserListBox(lstboxGroup, Session["CompID"].ToString());
            ArrayList UserList = new ArrayList();
            for (int i = 0; i < lstboxGroup1.Items.Count; i++)
            {
                UserList.Add(lstboxGroup1.Items[i].Text);
            }
            for (int i = 0; i < UserList.Count; i++)
            {
                for (int j = 0; j < lstboxGroup.Items.Count; j++)
                {
                    // The comparison ignores case, and the break removes only the first match.
                    // Example: member "anna" removes the first "ANNA" from lstboxGroup.
                    if (lstboxGroup.Items[j].ToString().ToUpper() == UserList[i].ToString().ToUpper())
                    {
                        lstboxGroup.Items.RemoveAt(j);
                        break;
                    }
                }
            }
            // An Action of "Select" shows the group read-only, and any other value makes it
            // editable. It is then set to an empty string rather than null, so it acts only once.
            if (Session["Action"] != null)
            {
                if (Session["Action"].ToString() == "Select")
                {
                    EnabledControls(true);
                }
                else
                {
                    EnabledControls(false);
                }
                Session["Action"] = string.Empty;

            }

        }
        else
        {
            fillCtrl.fillUserListBox(lstboxGroup, Session["CompID"].ToString());
        }
    }
    /// <summary>
    /// A flag of true locks the form for viewing and hides the name check link. False unlocks it.
    /// Both cases relabel Cancel as Back.
    /// </summary>
    private void EnabledControls(bool flag)
    {
        btnCancel.Text = "Back";

        lbkbtnCheckGroupId.Visible = !flag;
        txtGroupName.ReadOnly = flag;
        txtDesc.ReadOnly = flag;
        lstboxGroup.Enabled = !flag;
        lstboxGroup1.Enabled = !flag;
        btnAdd.Enabled = !flag;
        btnAddAll.Enabled = !flag;
        btnRemove.Enabled = !flag;
        btnRemoveAll.Enabled = !flag;
        btnSave.Enabled = !flag;

    }

    /// <summary>
    /// Only in edit mode; the stored name and description are written into the text boxes.
    /// </summary>
    private void fillForm()
    {
        if (Request.QueryString["ID"] != null)
        {
            getProperty(frmGroup.fillForm(Request.QueryString["ID"].ToString(),Session["CompID"].ToString()));
        }
    }
    #endregion


    #region Other Functions
    private void setProperty()
    {
        Prop.sCompanyId = Session["CompID"].ToString();
        Prop.sGroupName = txtGroupName.Text;
        Prop.sGroupDesc = txtDesc.Text;
    }

    /// <summary>
    /// The parameter hides the field of the same name, so only the text boxes change and the field
    /// keeps its values.
    /// </summary>
    private void getProperty(clsCPfrmGroupPermission Prop)
    {
        txtGroupName.Text = Prop.sGroupName;
        txtDesc.Text = Prop.sGroupDesc;

    }

    /// <summary>
    /// Returns the names in lstboxGroup1 in display order, which Save and Update get as the member
    /// list; the list is empty when the box is empty.
    /// </summary>
    private ArrayList FillPermission()
    {
        ArrayList UserList = new ArrayList();
        for (int i = 0; i < lstboxGroup1.Items.Count; i++)
        {
            UserList.Add(lstboxGroup1.Items[i].Text);
        }
        return UserList;
    }
    #endregion

    protected void rptCompanyClient_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Header and footer rows have none of these controls, so only data rows are handled.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            Label lblClientId = (Label)e.Item.FindControl("lblClientID");
            Label lnkBtnClientCode = (Label)e.Item.FindControl("lnkBtnClientCode");
            Label lblCompanyName = (Label)e.Item.FindControl("lblCompanyName");
            Label lblCIN = (Label)e.Item.FindControl("lblCIN");
            CheckBox chkCheckClient = (CheckBox)e.Item.FindControl("chkCheckClient");
            // A row whose client id is "0" is shown as "All" in its code, name and CIN columns.
            if (lblClientId.Text == "0")
            {
                lnkBtnClientCode.Text = "All";
                lblCompanyName.Text = "All";
                lblCIN.Text = "All";
            }
            // In read-only view each client box is disabled; when Action is null the box keeps its
            // markup setting.
            if (Session["Action"] != null)
            {
                if (Session["Action"].ToString() == "Select")
                {
                    chkCheckClient.Enabled = false;
                }
                else
                {
                    chkCheckClient.Enabled = true;
                }
            }
        }
    }
    /// <summary>
    /// Uses the same GroupExist test as the add-mode save, but only sets the label and saves
    /// nothing.
    /// </summary>
    protected void lbkbtnCheckGroupId_Click(object sender, EventArgs e)
    {
        if (!frmGroup.GroupExist(txtGroupName.Text, Session["CompID"].ToString()))
        {
            lblAvailable.Text = "Available !";
            lblAvailable.ForeColor = System.Drawing.Color.Green;
        }
        else
        {
            lblAvailable.Text = "Group Name UnAvailable !";
            lblAvailable.ForeColor = System.Drawing.Color.Red;
        }

    }
    protected void rptDescription_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            if (Session["Action"] != null)
            {
                CheckBox chkRead = (CheckBox)e.Item.FindControl("chkRead");
                CheckBox chkEdit = (CheckBox)e.Item.FindControl("chkEdit");
                if (Session["Action"] == null)
                {
                    chkRead.Enabled = true;
                    chkEdit.Enabled = true;
                }

            }
        }
    }
    /// <summary>
    /// Walks every row, not just the sender's. In any row where Read is checked, Edit is cleared,
    /// so a row with both checked keeps only Read.
    /// </summary>
    protected void chkRead_CheckedChanged(object sender, EventArgs e)
    {
        CheckBox chkEdit;
        CheckBox chkAccess;

        foreach (RepeaterItem ri in rptDescription.Items)
        {
            chkEdit = (CheckBox)ri.FindControl("chkEdit");
            chkAccess = (CheckBox)ri.FindControl("chkRead");
            if (chkAccess.Checked)
            {
                chkAccess.Checked = true;
                chkEdit.Checked = false;
            }
            else
            {
                chkAccess.Checked = false;
            }
        }
    }
    /// <summary>
    /// Mirror of chkRead_CheckedChanged. In any row where Edit is checked, Read is cleared, so a
    /// row with both checked keeps only Edit.
    /// </summary>
    protected void chkEdit_CheckedChanged(object sender, EventArgs e)
    {
        CheckBox chkEdit;
        CheckBox chkAccess;

        foreach (RepeaterItem ri in rptDescription.Items)
        {
            chkEdit = (CheckBox)ri.FindControl("chkEdit");
            chkAccess = (CheckBox)ri.FindControl("chkRead");
            if (chkEdit.Checked)
            {
                chkAccess.Checked = false;
                chkEdit.Checked = true;
            }
            else
            {
                chkEdit.Checked = false;
            }
        }
    }
    /// <summary>
    /// Same rule for the setting permissions: in every row where Allow is checked, Deny is cleared.
    /// </summary>
    protected void chkAllow_CheckedChanged(object sender, EventArgs e)
    {
        CheckBox chkAllow;
        CheckBox chkDeny;

        foreach (RepeaterItem ri in rptSettingPermission.Items)
        {
            chkAllow = (CheckBox)ri.FindControl("chkAllow");
            chkDeny = (CheckBox)ri.FindControl("chkDeny");
            if (chkAllow.Checked)
            {
                chkAllow.Checked = true;
                chkDeny.Checked = false;
            }
            else
            {
                chkAllow.Checked = false;
            }
        }
    }
    /// <summary>
    /// In every row where Deny is checked, Allow is cleared, so when both were checked Deny wins.
    /// </summary>
    protected void chkDeny_CheckedChanged(object sender, EventArgs e)
    {
        CheckBox chkAllow;
        CheckBox chkDeny;

        foreach (RepeaterItem ri in rptSettingPermission.Items)
        {
            chkAllow = (CheckBox)ri.FindControl("chkAllow");
            chkDeny = (CheckBox)ri.FindControl("chkDeny");
            if (chkDeny.Checked)
            {
                chkDeny.Checked = true;
                chkAllow.Checked = false;
            }
            else
            {
                chkDeny.Checked = false;
            }
        }
    }
    /// <summary>
    /// Sets every client checkbox in rptCompanyClient to the new state of the box that raised the
    /// event.
    /// </summary>
    protected void chkCheckAll_CheckedChanged(object sender, EventArgs e)
    {
        CheckBox chkbox = (CheckBox)sender;
        CheckBox chkCheckClient;
        CheckBox chkUnCheckClient;

        if (chkbox.Checked)
        {
            chkbox.Checked = true;
            foreach (RepeaterItem ri in rptCompanyClient.Items)
            {
                chkCheckClient = (CheckBox)ri.FindControl("chkCheckClient");
                chkCheckClient.Checked = true;
            }
        }
        else
        {
            chkbox.Checked = false;
            foreach (RepeaterItem ri in rptCompanyClient.Items)
            {
                chkUnCheckClient = (CheckBox)ri.FindControl("chkCheckClient");
                chkUnCheckClient.Checked = false;
            }
        }
    }
    /// <summary>
    /// Reloads the same URL with its query string as a fresh request, so the first-load path
    /// refills every control from stored data.
    /// </summary>
    protected void btnReset_Click(object sender, EventArgs e)
    {
        Response.Redirect(Request.Url.AbsoluteUri, true);
    }
}

/*
 * A web page for creating a user account, or editing one, and choosing the groups the user belongs
 * to. Whether an ID value is present in the query string decides which mode runs. On the first
 * request, fillForm loads the stored user into the text boxes. fillControls then fills two list
 * boxes: lstboxGroup holds the groups still available and lstboxGroup1 holds the groups assigned.
 * The four move buttons shift item texts between the boxes. Saving copies the text boxes into the
 * shared Prop object, gathers the assigned group names through FillPermission and hands both to
 * frmNewUser.Save.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;
using BLayer;
using System.Resources;

public partial class Forms_frmAddNewUser : System.Web.UI.Page
{
    /// <summary>
    /// Filled by setProperty just before each Save call. It is then passed to Save as the record to
    /// store.
    /// </summary>
    clsCPfrmNewUser Prop = new clsCPfrmNewUser();
    clsFillControl fillCtrl = new clsFillControl();
    clsFrmNewUser frmNewUser = new clsFrmNewUser();
    clsfrmGroupPermissions Permission = new clsfrmGroupPermissions();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Without a CompID session value, the page writes a script that opens the default page in
        // the parent frame, then ends the response.
        if (Session["CompID"] == null)
        {
            Response.Write(@"<script>window.open('../default.aspx?_action=_session_false','_parent');</script>");
            Response.End();
            return;
        }
        // Runs only on the first request. On postbacks the list boxes and text boxes keep their
        // contents through view state, and the move buttons depend on that.
        if (!IsPostBack)
        {
            if (Request.QueryString["ID"] == null)
            {
                // With no ID the page is in add mode, and the Create User right must come back as
                // 1 or the user is sent to the message page.
                int res = Permission.UserRights(Convert.ToInt32(Session["UserID"].ToString()), "Create User", !clsVersion.GetRegURM(Session["RegProduct"].ToString(), Session["RegValue"].ToString()));
                if (res == 1)
                {
                    fillForm();
                    fillControls();
                    if (Request.QueryString["Action"] == "Edit")
                    {
                        btnSave.Text = "Update";
                    }
                }
                else
                {
                    Response.Redirect("~/forms/Mesage.aspx?MessageId=Insert");
                }
            }
            else
            {
                // In edit mode the Modify User right is checked, except when Action is Select,
                // which only displays the record.
                if (Request.QueryString["Action"] != "Select" && Permission.UserRights(Convert.ToInt32(Session["UserID"].ToString()), "Modify User", !clsVersion.GetRegURM(Session["RegProduct"].ToString(), Session["RegValue"].ToString())) != 1)
                {
                    Response.Redirect("~/forms/Mesage.aspx?MessageId=Edit");
                }
                fillForm();
                fillControls();
                if (Request.QueryString["Action"] == "Edit")
                {
                    btnSave.Text = "Update";
                }
            }
        }
    }
    protected void btnSave_Click(object sender, EventArgs e)
    {
        if (Request.QueryString["ID"] == null)
        {
            // A true result from CheckAvailability is treated as "login already taken", so only a
            // false result goes on to save.
            if (!frmNewUser.CheckAvailability(txtUserId.Text, Session["CompID"].ToString()))
            {
                setProperty();

                frmNewUser.Save(Prop, FillPermission(), new Guid(Session["CompID"].ToString()));
                Response.Redirect("frmViewUsers.aspx?Action=Insert");
            }
            else
            {
                lblMessage.Text = Resources.Message.UserExists;
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Fail", "alert('UserName Already Exists !');", true);
            }
        }
        else
        {
            if (Permission.UserRights(Convert.ToInt32(Session["UserID"].ToString()), "Modify User", !clsVersion.GetRegURM(Session["RegProduct"].ToString(), Session["RegValue"].ToString())) != 1)
            {
                Response.Redirect("~/forms/Mesage.aspx?MessageId=Edit");
            }
            // The stored record is read again so the login can be compared and the old password
            // reused.
            clsCPfrmNewUser olduser = frmNewUser.fillForm(Request.QueryString["ID"].ToString(), Session["CompID"].ToString());
            // The availability check runs only when the login was changed, so keeping one's own
            // login never counts as a clash.
            if (txtUserId.Text != olduser.sLoginId)
            {
                if (frmNewUser.CheckAvailability(txtUserId.Text, Session["CompID"].ToString()))
                {
                    lblMessage.Text = Resources.Message.UserExists;
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Fail", "alert('UserName Already Exists !');", true);
                    return;
                }
            }
            setProperty();
            // getProperty never fills the password box, so an empty box means the stored password
            // is kept.
            if (txtPassword.Text == "")
            {
                Prop.sPassword = olduser.sPassword;
            }

            frmNewUser.Save(Prop, FillPermission(), Request.QueryString["ID"].ToString(), new Guid(Session["CompID"].ToString()));

            Response.Redirect("frmViewUsers.aspx?Action=Edit");
        }
    }

    protected void btnCancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/forms/frmViewUsers.aspx");
    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        ArrayList al = new ArrayList();

        // RemoveAt(i--) steps back so the item that slides into slot i is tested next. For
        // example, with A and B selected at 0 and 1, removing A moves B to 0, i becomes -1, and
        // the loop's ++ returns it to 0. Only Text is carried over, so the moved item's value
        // equals its text.
        for (int i = 0; i < lstboxGroup.Items.Count; i++)
        {
            if (lstboxGroup.Items[i].Selected)
            {
                al.Add(lstboxGroup.Items[i].Text);
                lstboxGroup.Items.RemoveAt(i--);
            }
        }

        for (int i = 0; i < al.Count; i++)
        {
            lstboxGroup1.Items.Add(al[i].ToString());
        }
    }
    protected void btnAddAll_Click(object sender, EventArgs e)
    {
        ArrayList al = new ArrayList();

        for (int i = 0; i < lstboxGroup.Items.Count; i++)
        {
            al.Add(lstboxGroup.Items[i].Text);
        }
        // Texts are copied out before Clear, because clearing first would leave nothing to move.
        lstboxGroup.Items.Clear();

        for (int i = 0; i < al.Count; i++)
        {
            lstboxGroup1.Items.Add(al[i].ToString());
        }
    }
    protected void btnRemove_Click(object sender, EventArgs e)
    {
        ArrayList al = new ArrayList();

        // Mirrors btnAdd_Click in the other direction, with the same index step-back after each
        // removal.
        for (int i = 0; i < lstboxGroup1.Items.Count; i++)
        {
            if (lstboxGroup1.Items[i].Selected)
            {
                al.Add(lstboxGroup1.Items[i].Text);
                lstboxGroup1.Items.RemoveAt(i--);
            }
        }

        for (int i = 0; i < al.Count; i++)
        {
            lstboxGroup.Items.Add(al[i].ToString());
        }
    }
    protected void btnRemoveAll_Click(object sender, EventArgs e)
    {
        ArrayList al = new ArrayList();

        for (int i = 0; i < lstboxGroup1.Items.Count; i++)
        {
            al.Add(lstboxGroup1.Items[i].Text);
        }
        // Mirrors btnAddAll_Click, returning every assigned group to the available list.
        lstboxGroup1.Items.Clear();

        for (int i = 0; i < al.Count; i++)
        {
            lstboxGroup.Items.Add(al[i].ToString());
        }
    }

    private void fillControls()
    {
        if (Request.QueryString["ID"] != null)
        {
            lblUSer.Text = "Edit User";
            // The first call fills the groups assigned to this user. The second fills all groups,
            // and the loop below removes the assigned ones from that list.
            fillCtrl.fillGroupListBox(lstboxGroup1, Session["CompID"].ToString(), Request.QueryString["ID"].ToString());
            fillCtrl.fillGroupListBox(lstboxGroup, Session["CompID"].ToString());
            ArrayList a = new ArrayList();
            for (int i = 0; i < lstboxGroup1.Items.Count; i++)
            {
                a.Add(lstboxGroup1.Items[i].Text);
            }
            for (int i = 0; i < a.Count; i++)
            {
                for (int j = 0; j < lstboxGroup.Items.Count; j++)
                {
                    // Names are matched after upper-casing, so case differences still match. The
                    // break removes only the first match for each assigned name.
                    if (lstboxGroup.Items[j].ToString().ToUpper() == a[i].ToString().ToUpper())
                    {
                        lstboxGroup.Items.RemoveAt(j);
                        break;
                    }
                }
            }
            // A "Select" session action makes the form read-only. The value is emptied afterwards
            // so it affects only this load.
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
            lblUSer.Text = "Add New User";
            fillCtrl.fillGroupListBox(lstboxGroup, Session["CompID"].ToString());
        }
    }
    /// <summary>
    /// When flag is true, the text boxes become read-only and the lists, move buttons and Save are
    /// disabled. The availability link is hidden as well. Cancel reads "Back" in both cases.
    /// </summary>
    private void EnabledControls(bool flag)
    {
        btnCancel.Text = "Back";
        lbkbtnCheckComanyId.Visible = !flag;
        txtUserId.ReadOnly = flag;
        txtLastName.ReadOnly = flag;
        txtFirstName.ReadOnly = flag;
        txtPassword.ReadOnly = flag;
        txtConfirmPass.ReadOnly = flag;
        lstboxGroup.Enabled = !flag;
        lstboxGroup1.Enabled = !flag;
        btnAdd.Enabled = !flag;
        btnAddAll.Enabled = !flag;
        btnRemove.Enabled = !flag;
        btnRemoveAll.Enabled = !flag;
        btnSave.Enabled = !flag;
    }
    private void fillForm()
    {
        if (Request.QueryString["ID"] != null)
        {
            getProperty(frmNewUser.fillForm(Request.QueryString["ID"].ToString(), Session["CompID"].ToString()));
        }
    }

    private void setProperty()
    {
        Prop.sCompanyId = Session["CompID"].ToString();
        // The login is also kept in view state under "UId".
        this.ViewState["UId"] = Prop.sLoginId = txtUserId.Text;
        Prop.sUserFirstName = txtFirstName.Text;
        Prop.sUserLastName = txtLastName.Text;
        Prop.sPassword = txtPassword.Text;
    }

    private void getProperty(clsCPfrmNewUser Prop)
    {
        txtUserId.Text = Prop.sLoginId;
        txtFirstName.Text = Prop.sUserFirstName;
        txtLastName.Text = Prop.sUserLastName;
        // The stored password is not shown; left empty, the update keeps it.
        RequiredFieldValidator16.Enabled = RequiredFieldValidator17.Enabled = false;
    }
    /// <summary>
    /// The assigned list's texts, in display order, are the group names Save receives.
    /// </summary>
    private ArrayList FillPermission()
    {
        ArrayList alPermissions = new ArrayList();
        for (int i = 0; i < lstboxGroup1.Items.Count; i++)
        {
            alPermissions.Add(lstboxGroup1.Items[i].Text);
        }
        return alPermissions;
    }

    protected void lbkbtnCheckComanyId_Click(object sender, EventArgs e)
    {
        string oldid = "";
        if (Request.QueryString["ID"] != null)
        {
            // In edit mode the current login from SelectUser counts as available, so the user's
            // own name is not reported as taken.
            oldid = frmNewUser.SelectUser(Convert.ToInt32(Request.QueryString["ID"]));
        }
        if (frmNewUser.CheckAvailability(txtUserId.Text, Session["CompID"].ToString()) == false || txtUserId.Text == oldid)
        {
            lblAvailable.Text = "UserName Available !";
            lblAvailable.ForeColor = System.Drawing.Color.Green;
        }
        else
        {
            lblAvailable.Text = "UserName Already Exists !";
            lblAvailable.ForeColor = System.Drawing.Color.Red;
        }
    }
    protected void btnReset_Click(object sender, EventArgs e)
    {
        // Redirecting to the same URL reloads the page as a first request. This discards typed
        // values and any group moves.
        Response.Redirect(Request.Url.AbsoluteUri, true);
    }
}

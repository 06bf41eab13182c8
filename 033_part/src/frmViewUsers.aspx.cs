/*
 * Lists the users of the company stored in the session in a repeater and sends view, edit, delete
 * and add clicks on to the user form or to a message page. Page_Load checks the session first,
 * then the registered user count, then the user's rights, and binds the list only on the first
 * load. Every handler reads the session keys UserID, RegProduct and RegValue. After a delete, the
 * page redirects to itself with an Action query value so the first load can show a confirmation.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BLayer;

public partial class Forms_frmViewUsers : System.Web.UI.Page
{
    clsFrmNewUser frmNewUser = new clsFrmNewUser();
    clsfrmGroupPermissions Permission = new clsfrmGroupPermissions();
    
    protected void Page_Load(object sender, EventArgs e)
	{
		// Without CompID, a script reloads the default page in the parent window, and the return
		// skips the checks below, which read session values.
		if (Session["CompID"] == null)	
		{
			Response.Write("<script>window.open('../default.aspx?_action=_session_false','_parent');</script>");
			return; 		
		}

        // The same count later caps how many users may be added, so a count of zero blocks the
        // page entirely.
        if (clsVersion.GetRegSubUsers(Session["RegProduct"].ToString(), Session["RegValue"].ToString()) == 0)
        {
            Response.Redirect("~/forms/Mesage.aspx?MessageId=Registration");
            return;
        }
        // The NoRights redirect happens only when Modify, Create and Delete all return 0. Any one
        // nonzero right lets the page load.
        int Edit = Permission.UserRights(Convert.ToInt32(Session["UserID"].ToString()), "Modify User", !clsVersion.GetRegURM(Session["RegProduct"].ToString(), Session["RegValue"].ToString()));
        if (Edit == 0)
        {

            int Insert = Permission.UserRights(Convert.ToInt32(Session["UserID"].ToString()), "Create User", !clsVersion.GetRegURM(Session["RegProduct"].ToString(), Session["RegValue"].ToString()));
            if (Insert == 0)
            {
                int Delete = Permission.UserRights(Convert.ToInt32(Session["UserID"].ToString()), "Delete User", !clsVersion.GetRegURM(Session["RegProduct"].ToString(), Session["RegValue"].ToString()));
                if (Delete == 0)
                {

                    Response.Redirect("~/forms/Mesage.aspx?MessageId=NoRights");
                    return;
                }
            }
        }
        // Postbacks skip rebinding, so btnAddUser_Click counts the repeater items restored for the
        // postback.
        if (!IsPostBack)
        {
            Databind();

            // For Save Edit & Delete Message
            if (Request.QueryString["Action"] == "Insert")
            {
                tblMessage.Visible = true;
                ltMessage.Text = "Record Saved Successfully !";
            }
            else if (Request.QueryString["Action"] == "Edit")
            {
                tblMessage.Visible = true;
                ltMessage.Text = "Record Updated Successfully !";
            }
            else if (Request.QueryString["Action"] == "Delete")
            {
                tblMessage.Visible = true;
                ltMessage.Text = "Record deleted successfully !";
            }
        }
    }
   
    // Select User For View Details
    protected void imgSelect_Click(object sender, ImageClickEventArgs e)
    {
        Session["Action"] = "Select";
        // The button's CommandArgument carries the user id, and the action is passed both in the
        // session and in the query string.
        Response.Redirect("frmAddNewUser.aspx?Id=" + ((ImageButton)sender).CommandArgument.ToString() + "&Action=Select");
    }
   
    // For Edit Users
    protected void imgEdit_Click(object sender, ImageClickEventArgs e)
    {
        Session["Action"] = "Edit";
        // Unlike Page_Load, which only tests for 0, this handler requires the value to be exactly
        // 1 before it allows editing.
        int Edit = Permission.UserRights(Convert.ToInt32(Session["UserID"].ToString()), "Modify User", !clsVersion.GetRegURM(Session["RegProduct"].ToString(), Session["RegValue"].ToString()));
        if (Edit == 1)
        {
            Response.Redirect("frmAddNewUser.aspx?Id=" + ((ImageButton)sender).CommandArgument.ToString() + "&Action=Edit");
        }
        else
        {
            Response.Redirect("~/forms/Mesage.aspx?MessageId=Edit");
        }
    }
    
    // For Deleting Record Of user From Table.
    protected void imgDelete_Click(object sender, ImageClickEventArgs e)
    {        
        int Del = Permission.UserRights(Convert.ToInt32(Session["UserID"].ToString()), "Delete User", !clsVersion.GetRegURM(Session["RegProduct"].ToString(), Session["RegValue"].ToString()));
        if (Del == 1)
        {
            string id = ((ImageButton)sender).CommandArgument.ToString();
            // The ids are compared as strings, so users cannot delete their own account. An alert
            // is registered and the list stays unchanged.
            if (id == Session["UserID"].ToString())
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('Current user cannot be deleted !');", true);
                return;
            }
            
            frmNewUser.Delete(id); 
         
            // Redirecting reloads the list from the source and shows the delete message through
            // the Action query.
            Response.Redirect("frmViewUsers.aspx?Action=Delete", true);
        }
        else
        {
            Response.Redirect("~/forms/Mesage.aspx?MessageId=Delete");
        }
    }
    
    private void Databind()
    {        
         rptOscarNominees.DataSource = frmNewUser.fillUsers(Session["CompID"].ToString());
         rptOscarNominees.DataBind();
    }
   
    
    protected void btnAddUser_Click(object sender, EventArgs e)
    {
        short RegUsers = clsVersion.GetRegSubUsers(Session["RegProduct"].ToString(), Session["RegValue"].ToString());
        // For example, with RegUsers 5 and five listed users, the message reads "more than 5
        // users". With RegUsers 1 it uses the singular "user".
        if (rptOscarNominees.Items.Count >= RegUsers)
        {
            tblMessage.Visible = true;
            ltMessage.Text = "You cannot create more than " + RegUsers + " " + (RegUsers == 1 ? "user" : "users") + " in current licenses. to create more users, please migrate your product.<br/>";
            return;
        }

        int Insert = Permission.UserRights(Convert.ToInt32(Session["UserID"].ToString()), "Create User", !clsVersion.GetRegURM(Session["RegProduct"].ToString(), Session["RegValue"].ToString()));
        if (Insert == 1)
        {
            Response.Redirect("~/forms/frmAddNewUser.aspx?Action=Insert");
        }
        else
        {
            Response.Redirect("~/forms/Mesage.aspx?MessageId=Insert");
        }
    }

    /// <summary>
    /// Header and footer rows are skipped. A Perm query value of "del" hides the delete button and
    /// "edit" hides the edit button. Any other value leaves both buttons visible.
    /// </summary>
    protected void rptOscarNominees_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {            
            if (Request.QueryString["Perm"] != null)
            {
                ImageButton imgEdit = (ImageButton)e.Item.FindControl("imgEdit");
                ImageButton imgDelete = (ImageButton)e.Item.FindControl("imgDelete");

                if (Request.QueryString["Perm"].ToString() == "del")
                {
                    imgDelete.Visible = false;
                }
                else if (Request.QueryString["Perm"].ToString() == "edit")
                {
                    imgEdit.Visible = false;
                }
            }
        }
    }
}

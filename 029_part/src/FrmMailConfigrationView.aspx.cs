/*
 * Lists the mail configurations stored for the company held in session and lets the user add, edit
 * or delete them. Edit and add send the user to the configuration form, passing the row id for
 * edits. After a delete, the page reloads itself with an Action value, and the first load turns
 * that value into a confirmation message.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Forms_FrmMailConfigrationView : System.Web.UI.Page, IRequiresSessionState
{
  BLayer.clsFrmMailConfig ClsFrmmailConfig = new BLayer.clsFrmMailConfig();
	
  protected void Page_Load(Object sender, EventArgs e)
  {
     if (Session["CompID"] == null)
      {
        // With no company in session, the script sends the whole parent window to the login page,
        // and the return skips all binding.
        Response.Write("<script>window.open('../default.aspx?_action=_session_false','_parent');</script>");
        return;
      }
    if (!IsPostBack)
      {
        DataBind();

        // The Action value arrives only through redirects such as the one after a delete.
        if (Request.QueryString["Action"] != null)
          {
            if (Request.QueryString["Action"] == "Save")
            {
              tblMessage.Visible = true;
              ltMessage.Text = "Record Saved Successfully !";
            }
            else if (Request.QueryString["Action"] == "Update")
            {
              tblMessage.Visible = true;
              ltMessage.Text = "Record Updated Successfully !";
            }
            else if (Request.QueryString["Action"] == "Delete")
            {
              tblMessage.Visible = true;
              ltMessage.Text = "Record Deleted Successfully !";
            }
          }
      }
  }


  protected void imgEdit_Click(object sender, ImageClickEventArgs e)
  {
    Response.Redirect("FrmMailConfigration.aspx?Id=" + ((ImageButton)sender).CommandArgument.ToString() + "&Action=Edit");
  }


  protected void imgDelete_Click(object sender, ImageClickEventArgs e)
  {
    // The id must parse as a 16-bit integer, or Convert.ToInt16 throws.
    ClsFrmmailConfig.Delete(Convert.ToInt16(((ImageButton)sender).CommandArgument.ToString()));
    this.DataBind();
    // Redirecting, rather than rendering, means a browser refresh repeats a GET and not the delete
    // post.
    Response.Redirect("FrmMailConfigrationView.aspx?Action=Delete", true);
  }

  private void DataBind()
  {
    // The session value must be a GUID string, or the Guid constructor throws FormatException.
    rptOscarNominees.DataSource = ClsFrmmailConfig.GetMailConfigbyCompany(new System.Guid(Session["CompId"].ToString()));
    rptOscarNominees.DataBind();
  }

  protected void btnAddUser_Click(object sender, EventArgs e)
  {
    Response.Redirect("FrmMailConfigration.aspx");
  }

}

/*
 * Shows login history rows in a grid once the session passes a check. In SAAS mode a session
 * missing any of three admin keys is sent to the logout URL; in any other mode the session is
 * cleared and the user is always redirected. The grid binds on first load and rebinds on paging
 * and sorting postbacks.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using System.Web.SessionState;



   
public partial class Admin_ClientLoginHistory : System.Web.UI.Page, IRequiresSessionState 
{
    protected Literal ltMessage;
    protected HtmlTable trMessage;
    protected Label Label1;
    protected GridView grdeXbace;
    protected UpdatePanel updhistory;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (clsVersion.IsSAAS())
        {
            if (Session["IsAdmin"] == null || Session["sUserName"] == null || Session["AdminUserID"] == null)
            {
                // The one-argument Redirect ends the response, so the grid is not bound for a
                // rejected session.
                Response.Redirect(clsAdminUsers.getLogoutURl());
            }
        }
        else
        {
            Session.RemoveAll();
            Session.Abandon();
            Response.Redirect(clsAdminUsers.getLogoutURl());
        }
        if (!IsPostBack)
        {
            bindGrid();
        }
   
    }
    protected void bindGrid()
    {
        clsLoginHistory ams = new clsLoginHistory();
        grdeXbace.DataSource = ams.getLoginDetail();
        grdeXbace.DataBind();
      
    }
    protected void grdeXbace_Sorting(object sender, GridViewSortEventArgs e)
    {
        bindGrid();
    }

    /// <summary>
    /// This event fires after PageIndex has been updated, so rebinding shows the selected page.
    /// </summary>
    protected void grdeXbace_PageIndexChanged(object sender, EventArgs e)
    {
        bindGrid();
    }
}

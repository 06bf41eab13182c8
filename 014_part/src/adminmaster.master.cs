/*
 * Guards each admin page built on this master: on load it requires an admin session, maps the
 * current page to the page whose permission applies, and checks that permission, redirecting to
 * logout or an error page otherwise; both sign-out handlers clear the session and return to
 * logout.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Admin_AdminMaster : System.Web.UI.MasterPage
{
    protected void Page_Load(object sender, EventArgs e)
    {

        if (clsVersion.IsSAAS() == true)
        {
            // Both session keys must be present; Response.Redirect with one argument ends the
            // response, so later lines run only for a signed-in session.
            if (Session["IsAdmin"] == null || Session["sUserName"] == null)
            {
                Response.Redirect(clsAdminUsers.getLogoutURl());
            }
        }
        else
        {

            // Outside SAAS mode every request is signed out.
            Session.RemoveAll();
            Session.Abandon();
            Response.Redirect(clsAdminUsers.getLogoutURl());
        }

        lblusername.Text = Session["sUserName"].ToString();
        string path = "";
        try
        {
            path = Request.AppRelativeCurrentExecutionFilePath.ToString();
        }
        catch
        {
        }
        path = getPageName(path);
        clsAdminUsers clsadmin = new clsAdminUsers();
        if (clsadmin.CheckPermission(path, Session["AdminUserID"].ToString()) == false)
        {
            Response.Redirect("ErrorMsg.aspx?Err=No", true);
        }
    }
    /// <summary>
    /// Compares case-insensitively, so "~/Admin/UserView.aspx" is checked as
    /// "~/admin/usermaster.aspx"; other paths pass through unchanged.
    /// </summary>
    private string getPageName(string sPageName)
    {
        if (sPageName.ToLower() == "~/admin/userview.aspx".ToLower())
        {
            sPageName = "~/admin/usermaster.aspx";
        }
        else if (sPageName.ToLower() == "~/admin/companydetails.aspx".ToLower())
        {
            sPageName = "~/admin/getcompanydetails.aspx";
        }
        return sPageName;
    }
    protected void lnkLogout_Click(object sender, EventArgs e)
    {
        Session.RemoveAll();
        Session.Abandon();
        Response.Redirect(clsAdminUsers.getLogoutURl());
    }
    protected void lblSignout_Click(object sender, EventArgs e)
    {
        Session.RemoveAll();
        Session.Abandon();
        Response.Redirect(clsAdminUsers.getLogoutURl());
    }
}

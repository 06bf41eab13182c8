/*
 * Shows a message page whose text is picked by the MessageId query value, and offers two links
 * that log the user out and send the parent frame to another page. On first load, that value
 * decides which link is shown, and it is passed with the literal to Permission.CheckMessage. Both
 * click handlers record a logout only when Session["UserID"] is set, then write a script that
 * opens a page in the '_parent' window.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Data.SqlClient;
using BLayer;
using System.Diagnostics;
public class Forms_Mesage : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected Literal ltMessage;
    protected LinkButton lnkGoHome;
    protected LinkButton lnkPermission;

    clsfrmGroupPermissions Permission = new clsfrmGroupPermissions();

    #region Properties

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
           return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    protected System.Web.HttpApplication ApplicationInstance
    {
        get
        {
           return this.Context.ApplicationInstance;
        }
    }
  
    #endregion

    #region Events

    protected void Page_Load(object sender, EventArgs e)
    {
            // Link clicks post back, so this setup runs only on the first request.
            if (!IsPostBack)
            {
                lnkGoHome.Visible = false;
                // The comparison is case-sensitive, and a missing MessageId gives null, which
                // matches neither value.
                if (Convert.ToString(Request.QueryString["MessageId"]) == "Registration")
                {
                    lnkGoHome.Visible = true;
                }
                if (Convert.ToString(Request.QueryString["MessageId"]) == "AccessPermission")
                {
                    lnkPermission.Visible = true;
                }

                Permission.CheckMessage(ltMessage, Convert.ToString(Request.QueryString["MessageId"]));
           }
    }

    protected void lnkGoHome_Click(object sender, EventArgs e)
    {

        clsLoginHistory _clh = new clsLoginHistory();

        if (Session["UserID"] != null)
        {
            _clh.setLogout(Session["UserID"].ToString(), Request.UserHostAddress);
        }

        // SaaS builds send the user to chooseplan.aspx, and others send the user to
        // Registration.aspx.
        if (clsVersion.IsSAAS())
        {
            Response.Write("<script>window.open('../chooseplan.aspx?_action=_session_false','_parent');</script>");
        }

        else
        {
            Response.Write("<script>window.open('../Registration.aspx?_action=_session_false','_parent');</script>");
        }
    }

    protected void lnkPermission_Click(object sender, EventArgs e)
    {

        clsLoginHistory _clh = new clsLoginHistory();

        if (Session["UserID"] != null)
        {
            _clh.setLogout(Session["UserID"].ToString(), Request.UserHostAddress);
        }

        // In SaaS mode the handler stops after the logout and writes no script.
        if (clsVersion.IsSAAS())
        {
            return;
        }

        try
        {
            if (!Directory.Exists(MapPath("~/attachments")))
            {
                Directory.CreateDirectory(MapPath("~/attachments"));
            }

             string s= Server.MapPath("~/attachments");

             // A trailing backslash is doubled so that the closing quote is not read as escaped.
             string pathArg = s.EndsWith("\\") ? s + "\\" : s;
             // /t applies the grant to all subfolders, /c keeps going past errors, and the "y"
             // written below answers the cacls confirmation prompt.
             ProcessStartInfo psi = new ProcessStartInfo("cacls.exe", "\"" + pathArg + "\" /t /c /g everyone:F");
             psi.UseShellExecute = false;
             psi.RedirectStandardInput = true;
             psi.CreateNoWindow = true;
             using (Process p = Process.Start(psi))
             {
                 p.StandardInput.WriteLine("y");
             }
        }
        catch
        {
            // Any failure while creating the folder or starting cacls ends the handler without the
            // redirect script.
            return;
        }
        
        Response.Write("<script>window.open('../default.aspx?_action=_session_false','_parent');</script>");
    }
     #endregion
}

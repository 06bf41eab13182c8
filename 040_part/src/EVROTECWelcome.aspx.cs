using System;

/// <summary>
/// The welcome page shown before the first login: it marks the visit, which Login.aspx reads
/// (Session["IsWelcome"]), and leads on to Login.aspx.
/// </summary>
public class EVROTECWelcome : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Session["IsWelcome"] = true;
    }
}

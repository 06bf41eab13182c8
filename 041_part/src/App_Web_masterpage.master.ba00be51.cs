/*
 * Code-behind for the site master page, which guards each request on the session and sets up the
 * shared chrome. Page_Load sends a script to the parent window pointing at a welcome or index page
 * when CompId or UserId is missing from the session, and stops there. Otherwise it picks the
 * background image, fills the menu and favorites through clsMenu, replays the panel state with a
 * client Reset call and records the current page through clsLoginHistory. The session value
 * ShowPanel, "1" or "0", is shared by Page_Load and aOpenClose_Click. For Safari agents,
 * AddedControl sets ClientTarget to uplevel and Page_Load clears it again.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using AjaxControlToolkit;

public class MasterPage : System.Web.UI.MasterPage {
    /// <summary>
    /// Casts the request's profile, so a profile of any other type throws InvalidCastException.
    /// </summary>
    protected DefaultProfile Profile {
        get {
            return ((DefaultProfile)(this.Context.Profile));
        }
    }

    protected System.Web.HttpApplication ApplicationInstance {
        get {
            return this.Context.ApplicationInstance;
        }
    }
    
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    
    protected global::AjaxControlToolkit.ToolkitScriptManager ToolkitScriptManagereXBAce;
    
    protected global::System.Web.UI.WebControls.Image compType;
    
    protected global::System.Web.UI.WebControls.Menu MenueXBAce;
    
    protected global::System.Web.UI.WebControls.Panel pnlTop;
    
    protected global::System.Web.UI.WebControls.Repeater rptFavorites;
    
    protected global::System.Web.UI.WebControls.LinkButton fav;
    
    protected global::System.Web.UI.HtmlControls.HtmlTable trMessage;
    
    protected global::System.Web.UI.HtmlControls.HtmlTableCell divLeft;
    
    protected global::System.Web.UI.WebControls.ImageButton aOpenClose;
    
    protected global::System.Web.UI.UpdatePanel session;
    
    protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
    
    protected global::System.Web.UI.HtmlControls.HtmlForm oForm;
    
    protected override void AddedControl(System.Web.UI.Control control, int index) {
        // A request without a user agent header is taken as no Safari.
        if ((Request.ServerVariables["http_user_agent"] ?? "").IndexOf("Safari", StringComparison.CurrentCultureIgnoreCase) != -1) {
            // Force a uplevel rendering. Safari version several, Until version 4, specifies itself as downlevel. Since it is WebKit based, it should be safe to treat it as uplevel.
            this.Page.ClientTarget = "uplevel";
        }
        base.AddedControl(control, index);
    }
    
    protected void Page_Load(object sender, EventArgs e) {
        if ((Request.ServerVariables["http_user_agent"] ?? "").IndexOf("Safari", StringComparison.CurrentCultureIgnoreCase) != -1)
        {
            // Clears the uplevel target that AddedControl sets for the same user agent test.
            this.Page.ClientTarget = "";
        }

        if (Session["CompId"] == null || Session["UserId"] == null)
        {
            if (clsVersion.IsSAAS())
            {
                if (clsVersion.SAAStype() == "galnelio")
                {
                    Response.Write("<script>" + "window.open('../default.aspx?_action=_session_false','_parent');" + "</script>");
                }
                else
                {
                    Response.Write("<script>" + "window.open('../index.aspx?_action=_session_false','_parent');" + "</script>");
                }
            }
            else
            {
                // On this path the image URL has not been set yet in this request, so its current
                // value chooses the welcome page. ToUpper makes the match ignore case.
                if (compType.ImageUrl.ToString().ToUpper() == "~/IMAGES/ICAIORBG.JPG")
                {
                    string msg = "window.open('../EVROTECWelcome.aspx?_action=_session_false','_parent');";

                    Response.Write("<script>" + msg + "</script>");
                }
                else
                {
                    string msg = "window.open('../Welcome.aspx?_action=_session_false','_parent');";
                    Response.Write("<script>" + msg + "</script>");
                }
            }

            // Required: the code below calls ToString on Session["CompId"] and Session["UserId"],
            // which would throw when they are null.
            return;
        }

        if (!clsVersion.IsSAAS())
        {
            if (clsVersion.GetCompTypeSession() == "GALNELIO")
            {
                compType.ImageUrl = "~/images/OrBG.jpg";
            }
            else
            {
                compType.ImageUrl = "~/images/EVROTECOrBG.jpg";
            }
        }
        clsMenu objMenu = new clsMenu();
        // CompId and UserId are known to be non-null here. A missing ClientId or IsConsolidated is
        // sent as "-1", and a missing FinYear falls back to clsVersion's default year.
        objMenu.fillmenu(
            MenueXBAce,
            rptFavorites,

            Session["ClientId"] == null ? "-1" : Session["ClientId"].ToString(),
            Session["CompId"].ToString(),
            Session["UserId"].ToString(),
            Session["IsConsolidated"] == null ? "-1" : Session["IsConsolidated"].ToString(),
            Session["FinYear"] == null ? clsVersion.GetDefaultFinYear() : Session["FinYear"].ToString()
        );


        // The default of "1" shows the panel on a session's first page.
        if (Session["ShowPanel"] == null)
        {
            Session["ShowPanel"] = "1";
        }
        // A stored value that is not numeric makes Convert throw FormatException, and any number
        // other than 1 counts as hidden.
        int isShow = System.Convert.ToInt16(Session["ShowPanel"].ToString());

        if (isShow == 1)
        {
            // Only one branch runs, so the empty key is registered once per load.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "", "Reset(1);", true);
        }
        else
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "", "Reset(0);", true);
        }

        // LoginHistory Logged Page Filling

        string LastModule="";
        try
        {
            // Yields an app-relative path beginning with "~/". On failure LastModule stays empty.
            LastModule = Request.AppRelativeCurrentExecutionFilePath.ToString();
            
        }
        catch (Exception)
        {
        }
        
        clsLoginHistory objloginhistory = new clsLoginHistory();

        // The overload that takes the id is used only when LoginHistoryId is present.
        if (Session["LoginHistoryId"] != null)
            objloginhistory.setLastPageName(LastModule, Session["UserId"].ToString(), Request.UserHostAddress, Session["LoginHistoryId"].ToString());
        else
            objloginhistory.setLastPageName(LastModule, Session["UserId"].ToString(), Request.UserHostAddress);
    }
    
    protected void fav_Click(object sender, System.EventArgs e) {
        // The relative URL resolves against the current page's folder.
        Response.Redirect("frmFavorites.aspx");
    }

    /// <summary>
    /// Toggles the stored panel state and renders the matching Reset call so the client and session
    /// agree. Its key differs from Page_Load's, so it is not dropped and runs after Page_Load's.
    /// </summary>
    protected void aOpenClose_Click(object sender, System.EventArgs e) {
        // Same default as Page_Load, so on a session's first click the panel starts shown and the
        // toggle hides it.
        if (Session["ShowPanel"] == null)
        {
            Session["ShowPanel"] = "1";
        }
        int isShow = System.Convert.ToInt16(Session["ShowPanel"].ToString());

        if (isShow == 1)
        {
            // Flips the value for later loads, which will then replay Reset(0) from Page_Load.
            Session["ShowPanel"] = "0";
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Toggle", "Reset(0);", true);
        }
        else
        {
            Session["ShowPanel"] = "1";
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Toggle", "Reset(1);", true);
        }
    }
}

 /*
  * Builds the shared page frame for a session-bound web application. It checks that a company and
  * a user are held in session, then fills the navigation menu and the favorites repeater from the
  * session values. It also replays a stored panel state to the browser as a startup script.
  * Page_Load does this work on each request, and AddedControl switches rendering to uplevel for
  * agents that report Safari. The favorites fill routine enables or disables each link by exact
  * target URL, using session keys and three report-type fields.
  */
 #region USING DIRECTIVES

using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using BLayer;
using System.Web.UI.WebControls.Expressions;

#endregion

public class MasterPageNew : System.Web.UI.MasterPage
{
    #region CONTROLS

    protected HtmlHead Head1;
    protected AjaxControlToolkit.ToolkitScriptManager ToolkitScriptManagereXBAce;
    protected Menu MenueXBAce;
    protected Panel pnlTop;
    protected Repeater rptFavorites;
    protected LinkButton fav;
    protected HtmlTable trMessage;
    protected HtmlTableCell divLeft;
    protected Image aOpenClose;
    protected ContentPlaceHolder ContentPlaceHolder1;
    protected HtmlForm oForm;

    #endregion

    #region PROPERTIES

    /// <summary>
    /// Casts the context profile to DefaultProfile, so reading it throws InvalidCastException if
    /// the configured profile is of another type.
    /// </summary>
    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }
    /// <summary>
    /// Report-type texts compared exactly, case-sensitively and in lower case, in fillRepeter to
    /// pick which balance sheet, income statement and cash flow link is enabled.
    /// </summary>
    string sBalSheettype = string.Empty;
    string sCashFlowType = string.Empty;
    string sIncomeStatementType = string.Empty;

    protected HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }

    #endregion

    #region PAGE EVENTS

    /// <summary>
    /// Runs once for every child control added to the master, so the browser check repeats per
    /// control. A missing user-agent header is treated as empty and never matches.
    /// </summary>
    protected override void AddedControl(Control control, int index)
    {
        // The match is case-insensitive, so any agent string containing "safari" anywhere,
        // including other browsers that carry that token, takes this branch.
        if ((Request.ServerVariables["http_user_agent"] ?? "").IndexOf("Safari", StringComparison.CurrentCultureIgnoreCase) != -1)
        {
            // Forces ASP.NET to render controls such as the Menu with uplevel browser capabilities
            // instead of the downlevel output it would otherwise pick for these agents.
            Page.ClientTarget = "uplevel";
        }

        base.AddedControl(control, index);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Both CompId and UserId are needed below, where ToString is called on them; without this
        // guard a missing key would throw NullReferenceException.
        if (Session["CompId"] == null || Session["UserId"] == null)
        {
            // The script reopens the start page in the parent frame with a session-false flag, and
            // the early return skips menu filling.
            Response.Write("<script>window.open('../default.aspx?_action=_session_false','_parent');</script>");
            return;
        }
       

        clsMenu objMenuFilling = new clsMenu();
        // Missing ClientId or IsConsolidated is passed as the text "-1", so fillmenu always
        // receives strings rather than nulls.
        objMenuFilling.fillmenu(MenueXBAce, rptFavorites,
            (Session["ClientId"] == null ? "-1" : Session["ClientId"].ToString()),
            Session["CompId"].ToString(), Session["UserId"].ToString(),
            Session["IsConsolidated"] == null ? "-1" : Session["IsConsolidated"].ToString());

        

        if (Session["ShowPanel"] != null)
        {

            // Non-numeric text throws FormatException, and values outside the Int16 range throw
            // OverflowException.
            int i = Convert.ToInt16(Session["ShowPanel"].ToString());
            // Only 1 yields Reset(1); any other number, such as 0 or 2, yields Reset(0). When
            // ShowPanel is absent, no script is registered.
            if (i == 1)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "", "Reset(1);", true);
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "", "Reset(0);", true);
            }
        }
      
    }

    #endregion

    #region FILL FUNCTIONS

    /// <summary>
    /// Fills the favorites repeater for the session company and user, then walks the items and sets
    /// each link's Enabled flag. UserId must parse as Int32, and every item needs a HyperLink with
    /// the ID hyLink, or FindControl returns null and reading NavigateUrl throws.
    /// </summary>
    private void fillRepeter()
    {
        clsFillControl objControlFilling = new clsFillControl();
        objControlFilling.fillFavoritesMenu(rptFavorites, (this.Session["CompID"].ToString()), Convert.ToInt32(this.Session["UserId"].ToString()));
        foreach (RepeaterItem itrpt in rptFavorites.Items)
        {
            HyperLink hy = (HyperLink)itrpt.FindControl("hyLink");

            // Matching is an exact, case-sensitive string comparison. A URL with different casing
            // or extra query text falls to default and keeps whatever Enabled state the fill gave
            // it.
            switch (hy.NavigateUrl)
            {

                // These pages are always reachable, whatever the session holds.
                case "~/Forms/frmSelectyear.aspx":
                case "~/Forms/frmSelectClientMaster.aspx":
                case "~/Forms/Home.aspx":
                case "~/Forms/FrmMailConfigration.aspx":
                case "~/Forms/FrmMailCompose.aspx":
                case "~/Forms/FrmXmlViewer.aspx":
                    hy.Enabled = true;
                    break;
                case "~/Forms/FrmImportClient.aspx":
                case "~/Forms/frmexbace.aspx?frmId=610000":
                    // Client-dependent pages open only once a client has been chosen and stored in
                    // session.
                    if (Session["ClientId"] != null)
                    {
                        hy.Enabled = true;
                    }
                    else
                    {
                        hy.Enabled = false;
                    }
                      break;
                case "~/Forms/frmexbace.aspx?frmId=100000":
                    // Each report-format case disables its link first and re-enables it only when
                    // the matching type text is set. For example, frmId=100000 is enabled only if
                    // sBalSheettype equals the vertical-format phrase, and otherwise it stays
                    // disabled.
                    hy.Enabled = false;
                    if (sBalSheettype == "sources and application of funds [vertical format]")
                        hy.Enabled = true;
                    break;
         
                case "~/Forms/frmexbace.aspx?frmId=100010":
                    hy.Enabled = false;
                    if (sBalSheettype == "total assets and liabilities [horizontal format]")
                        hy.Enabled = true;
                    break;

                case "~/Forms/frmexbace.aspx?frmId=200000":
                    hy.Enabled = false;
                    if (sIncomeStatementType == "main")
                        hy.Enabled = true;
                    break;
                  

                case "~/Forms/frmexbace.aspx?frmId=200010":
                    hy.Enabled = false;
                    if (sIncomeStatementType == "alternative")
                        hy.Enabled = true;
                    break;

                case "~/Forms/frmexbace.aspx?frmId=300010":
                    hy.Enabled = false;
                    if (sCashFlowType == "direct method")
                        hy.Enabled = true;
                    break;

                case "~/Forms/frmexbaceCashFlow.aspx?frmId=300000":
                    hy.Enabled = false;
                    if (sCashFlowType == "indirect method")
                        hy.Enabled = true;
                    break;

                case "~/Forms/frmexbace.aspx?frmId=200100":
                case "~/Forms/frmexbace.aspx?frmId=200200":
                case "~/Forms/frmexbace.aspx?frmId=200300":
                case "~/Forms/frmexbace.aspx?frmId=100100":
                case "~/Forms/frmexbaceBalanceSheet.aspx?frmId=100200":
                case "~/Forms/frmexbace.aspx?frmId=100300":
                case "~/Forms/frmexbace.aspx?frmId=100400":
                case "~/Forms/frmexbaceBalanceSheet.aspx?frmId=100600":
                case "~/Forms/frmFixedAssetsClassification.aspx?frmId=100610":
                case "~/Forms/frmexbace.aspx?frmId=100700":
                case "~/Forms/frmexbace.aspx?frmId=100800":
                case "~/Forms/frmexbace.aspx?frmId=100900":
                case "~/Forms/frmexbace.aspx?frmId=101000":
                case "~/Forms/frmexbace.aspx?frmId=101100":
                case "~/Forms/frmexbace.aspx?frmId=101200":
                case "~/Forms/frmexbace.aspx?frmId=101300":
                case "~/Forms/frmexbace.aspx?frmId=101400":
                case "~/Forms/frmexbace.aspx?frmId=101500":
                case "~/Forms/frmexbace.aspx?frmId=101600":
                case "~/Forms/frmexbace.aspx?frmId=640000":
                case "~/Forms/frmexbace.aspx?frmId=620000":
                case "~/Forms/frmexbace.aspx?frmId=630000":
                case "~/Forms/frmexbace.aspx?frmId=400100":
                case "~/Forms/frmexbace.aspx?frmId=400200":
                case "~/Forms/frmexbace.aspx?frmId=400300":
                case "~/Forms/frmexbace.aspx?frmId=400400":
                case "~/Forms/frmexbace.aspx?frmId=400500":
                case "~/Forms/frmexbace.aspx?frmId=400600":
                case "~/Forms/frmexbace.aspx?frmId=400700":
                case "~/Forms/frmexbace.aspx?frmId=400800":
                case "~/Forms/frmexbace.aspx?frmId=400900":
                case "~/Forms/frmexbace.aspx?frmId=401000":
                case "~/Forms/frmexbace.aspx?frmId=401100":
                case "~/Forms/frmexbace.aspx?frmId=401200":
                case "~/Forms/frmexbace.aspx?frmId=401300":
                case "~/Forms/frmexbace.aspx?frmId=401400":
                case "~/Forms/frmexbace.aspx?frmId=401500":
                case "~/Forms/frmexbace.aspx?frmId=401600":
                case "~/Forms/frmexbace.aspx?frmId=401700":
                case "~/Forms/frmexbace.aspx?frmId=401800":
                case "~/Forms/frmexbace.aspx?frmId=401900":
                case "~/Forms/frmexbace.aspx?frmId=402000":
                case "~/Forms/frmexbace.aspx?frmId=402100":
                case "~/Forms/frmexbace.aspx?frmId=402200":
                case "~/Forms/frmexbace.aspx?frmId=402300":
                case "~/Forms/frmexbace.aspx?frmId=402400":
                case "~/Forms/frmexbace.aspx?frmId=500000":
                case "~/Forms/frmexbace.aspx?frmId=500010":
                case "~/Forms/frmReport.aspx?Id=PL":
                case "~/Forms/frmReport.aspx?Id=BS":
                    {

                        // This block needs only the presence of IsConsolidated; any stored value,
                        // true or false, enables the link.
                        if (Session["IsConsolidated"] == null)
                            hy.Enabled = false;
                        else
                            hy.Enabled = true;

                    }
                    break;

                default:
                    break;
            }
        }

    }

    #endregion

    #region OTHER EVENTS

    /// <summary>
    /// Redirects relative to the current page's folder. Response.Redirect(string) ends the current
    /// response, so code after it would not run.
    /// </summary>
    protected void fav_Click(object sender, EventArgs e)
    {
        Response.Redirect("frmFavorites.aspx");
    }

    #endregion
}

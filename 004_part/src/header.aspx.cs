/*
 * Builds the application header. Each load checks the session for company and registration data.
 * If that data is missing, it sends the parent window to a welcome or login page. Otherwise it
 * chooses the logo and title by edition and fills the version, company, client, year and user
 * labels from business-layer lookups. The sign-out and home handlers record a logout for the
 * current user, then navigate the parent window to a page chosen by edition and by the logo URL.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using BLayer;
public partial class Header : System.Web.UI.Page 
{
    /// <summary>
    /// These business-layer helpers are created for each page instance: frmSignUp supplies the
    /// company and user names, and frmCM supplies the selected client record.
    /// </summary>
    clsFrmSignUp frmSignUp = new clsFrmSignUp();
    clsFrmClientMaster frmCM = new clsFrmClientMaster();
    /// <summary>
    /// Holds the company type read from the session; only the non-SAAS branch of Page_Load uses it.
    /// </summary>
    private string sCompType = "";

    protected void Page_Load(object sender, EventArgs e)
    {
            // All three keys must be present; if any is null, no label is filled and a script
            // opens the redirect target in '_parent' with _action=_session_false.
            if (Session["CompId"] == null || Session["RegProduct"] == null || Session["RegValue"] == null)
            {
                if (clsVersion.IsSAAS())
                {
                    // This method has not set the logo URL on this branch, so the choice between
                    // default.aspx and index.aspx rests on whatever URL the image already carries.
                    if (compType.ImageUrl == "~/images/ComLogo.gif")
                    {
                        Response.Write("<script>window.open('../default.aspx?_action=_session_false','_parent');</script>");
                    }
                    else
                    {
                        Response.Write("<script>window.open('../index.aspx?_action=_session_false','_parent');</script>");
                    }
            }
                else
                {
                    if (compType.ImageUrl == "~/images/ComLogo.gif")
                    {
                        Response.Write("<script>window.open('../Welcome.aspx?_action=_session_false','_parent');</script>");
                    }
                    else
                    {
                        Response.Write("<script>window.open('../EVROTECWelcome.aspx?_action=_session_false','_parent');</script>");
                    }
                }
            }
            else
            {
                
                if (clsVersion.IsSAAS())
                {

                    // SAAS shows ltVersion1 and hides ltVersion, and the other branch does the
                    // reverse, although both literals get the same text below.
                    ltVersion.Visible = false;
                    ltVersion1.Visible = true;
                    if (clsVersion.SAAStype() == "evrotec")
                    {
                        
                        this.Page.Title  = "XBRL Software";
                        compType.ImageUrl = "~/images/EVROTECComLogo.gif";
                    }
                    else
                    {
                        compType.ImageUrl = "~/images/ComLogo.gif";
                    }

                   
                }
                else
                {
                    ltVersion1.Visible = false;
                    ltVersion.Visible = true;

                    // The logo rule is inverted between editions: here only "GALNELIO" gets
                    // ComLogo.gif and every other value gets the EVROTEC logo, while the SAAS
                    // branch checks for "evrotec" instead.
                    sCompType = clsVersion.GetCompTypeSession();
                    if (sCompType == "GALNELIO" )
                    {
                        compType.ImageUrl = "~/images/ComLogo.gif";
                    }
                    else
                    {
                        this.Page.Title = "XBRL Software";
                        compType.ImageUrl = "~/images/EVROTECComLogo.gif";
                    }


                    
                }

               


                // The text is the version name, a space, then the registered version derived from
                // the RegProduct and RegValue session entries.
                ltVersion.Text = clsVersion.GetVersionName() + " " + clsVersion.GetRegisterVersion(Session["RegProduct"].ToString(), Session["RegValue"].ToString());
                ltVersion1.Text = clsVersion.GetVersionName() + " " + clsVersion.GetRegisterVersion(Session["RegProduct"].ToString(), Session["RegValue"].ToString());

                lblCompanyName.Text = frmSignUp.getCompanyName(Session["CompID"].ToString());
                if (Session["ClientId"] != null)
                {
                    // Looks up the selected client by company Guid and integer client id, then
                    // caches the client's company type in the session as a string under
                    // ClientType.
                    clsCPfrmClientMaster olddata = frmCM.GetClientListByClientId(new Guid(Session["CompID"].ToString()), Convert.ToInt32(Session["ClientId"].ToString()));
                    lblSelectClientName.Text = olddata.sCompanyName.ToString();
                    Session["ClientType"] = (olddata.nCompanyType.ToString());
                }
                else
                {
                    lblSelectClientName.Text = "";
                }

                lblYear.Text = Session["FinYear"].ToString();

                // A value of "1" appends " [ Consolidated ] " and "0" appends " [ Standalone ] ";
                // any other value leaves the year text unchanged.
                if (Session["IsConsolidated"].ToString() == "1")
                {
                    lblYear.Text = lblYear.Text + " [ Consolidated ] ";

                }
                else if (Session["IsConsolidated"].ToString() == "0")
                {
                    lblYear.Text = lblYear.Text + " [ Standalone ] ";
                }
                lblusername.Text = frmSignUp.getUser(Session["CompID"].ToString(), Session["UserId"].ToString());
            }

    }
    protected void lblSignout_Click(object sender, EventArgs e)
    {
        clsLoginHistory lhist = new clsLoginHistory();

        // A logout is recorded with the host address only when a user id is in the session;
        // navigation happens either way.
        if  (Session["UserID"] != null)
        {
            lhist.setLogout(Session["UserID"].ToString(), Request.UserHostAddress);
        }

        if (clsVersion.IsSAAS())
        {
            // SAAS sign-out clears and abandons the whole session, so the next header load fails
            // the session check.
            Session.RemoveAll();
            Session.Abandon();

            Response.Write("<script>window.open('../default.aspx?_action=_session_false','_parent');</script>");
        }
        else
        {
            // Other editions keep the company, registration and user entries and drop only the
            // client selection and the login history id.
            Session.Remove("ClientId");
            Session.Remove("ClientType");
            Session.Remove("LoginHistoryId");

            // With ComLogo.gif the target is Welcome.aspx; any other logo URL leads to
            // EVROTECWelcome.aspx.
            if (compType.ImageUrl == "~/images/ComLogo.gif")
            {
                Response.Write("<script>window.open('../Welcome.aspx?_action=_session_false','_parent');</script>");
            }
            else
            {
                Response.Write("<script>window.open('../EVROTECWelcome.aspx?_action=_session_false','_parent');</script>");
            }
        }        
    }
    
    /// <summary>
    /// Records a logout like sign-out but removes nothing from the session, then sends SAAS users
    /// to chooseplan.aspx and other users to the welcome page that matches the logo.
    /// </summary>
    protected void lnkGoHome_Click(object sender, EventArgs e)
    {
        clsLoginHistory lhist = new clsLoginHistory();

        if (Session["UserID"] != null)
        {
            lhist.setLogout(Session["UserID"].ToString(), Request.UserHostAddress);
        }

        if (clsVersion.IsSAAS())
        {
            Response.Write("<script>window.open('../chooseplan.aspx?_action=_session_false','_parent');</script>");
        }
        else
        {
            if (compType.ImageUrl == "~/images/ComLogo.gif")
            {
                Response.Write("<script>window.open('../Welcome.aspx?_action=_session_false','_parent');</script>");
            }
            else
            {
            Response.Write("<script>window.open('../EVROTECWelcome.aspx?_action=_session_false','_parent');</script>");
            }
        }
    }
}

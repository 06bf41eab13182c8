/*
 * Lets a signed-in user change their password. The first load of the page checks the session for a
 * company ID and, if it is missing, writes a script that sends the parent window back to the
 * default page. Submit reads the company and user IDs from the session and checks the old password
 * through the business-layer object. Only when that check passes is the new password stored.
 * Either outcome is reported through a startup alert, and any exception text is shown in the
 * message label.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class Forms_frmChangePassword : System.Web.UI.Page, IRequiresSessionState
{
    protected Label Label1;
    protected Label lblMessage;
    protected TextBox txtOldPass;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender1;
    protected TextBox txtNewPass;
    protected RequiredFieldValidator RequiredFieldValidator2;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender2;
    protected TextBox txtConfirmPass;
    protected RequiredFieldValidator RequiredFieldValidator3;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender3;
    protected CompareValidator CompareValidator1;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender4;
    protected Button btnSubmit;
    protected Button btnReset;
    protected Button btnCancel;

    BLayer.clsCPfrmChangePassword Prop = new BLayer.clsCPfrmChangePassword();
    /// <summary>
    /// Shared business-layer object that both verifies the old password and stores the new one on
    /// submit.
    /// </summary>
    BLayer.clsFrmForgetPassword frmForgetPassword = new BLayer.clsFrmForgetPassword();

    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }

    protected HttpApplication ApplicationInstance
    {
        get
        {
            return Context.ApplicationInstance;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {

            // Runs only on the first request, so postbacks do not recheck the session.
            if (Session["CompID"] == null)
            {
                Response.Write("<script>window.open('../default.aspx?_action=_session_false','_parent');</script>");
            }
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        try { 
        string message = string.Empty;
       
            // If the session has expired, the ToString calls on the session values throw, and the
            // catch block shows that exception's message instead of an alert.
            if (frmForgetPassword.CheckValidUserforChangePassword(Session["CompID"].ToString(), Session["UserID"].ToString(), txtOldPass.Text) == true)
            {
                frmForgetPassword.UpdatePassword(Session["CompID"].ToString(), Session["UserID"].ToString(), txtNewPass.Text);
                // Both branches use the same script key and type, so each response registers only
                // one alert.
                ScriptManager.RegisterStartupScript(
                              this,
                              this.GetType(),
                              "Alert",
                              "alert('Password updated successfully !');",
                              true);
            }
            else
            {
                ScriptManager.RegisterStartupScript(
                              this,
                              this.GetType(),
                              "Alert",
                              "alert('Please enter correct password !');",
                              true);
            }
        }
        catch (Exception ex)
        {
            lblMessage.Text = ex.Message.ToString();
        }
    }
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/Forms/Home.aspx");
    }
    protected void btnReset_Click(object sender, EventArgs e)
    {
        // Requests the same URL again as a fresh GET, which clears every entered value. Passing
        // true ends the current response immediately.
        Response.Redirect(Request.Url.AbsoluteUri, true);
    }
}

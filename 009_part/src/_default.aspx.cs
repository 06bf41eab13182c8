/*
 * Serves a login page that learns the company id from the query string, hides the company row when
 * the id is already known, and signs users in through client callbacks. ASP.NET calls
 * RaiseCallbackEvent and then GetCallbackResult in the same request, and the passValue field
 * carries the result from one to the other. A successful login goes through createsession, which
 * loads the user's defaults, license data and a login-history id into Session.
 */
using System;
using System.Web.UI;
using System.Collections;
using System.Web.SessionState;
using System.Data;
using System.Collections.Generic;
using BLayer;
using System.Data.SqlClient;

public class _Default : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState, System.Web.UI.ICallbackEventHandler
{
    protected System.Web.UI.HtmlControls.HtmlTableRow trCompany;
    protected System.Web.UI.WebControls.TextBox txtCompanyId;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender;
    protected System.Web.UI.HtmlControls.HtmlTableRow tr1;
    protected System.Web.UI.WebControls.TextBox txtLoginId;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
    protected AjaxControlToolkit.ValidatorCalloutExtender vce;
    protected System.Web.UI.WebControls.TextBox txtPassword;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender2;
    protected System.Web.UI.WebControls.LinkButton lnkbtnForgetPass;
    protected System.Web.UI.WebControls.LinkButton btnSignUp;
    protected System.Web.UI.WebControls.CheckBox chkBxSign;
    protected System.Web.UI.WebControls.Label lblMessage;
    protected System.Web.UI.WebControls.HiddenField hfvalue;
    protected System.Web.UI.WebControls.Button btnSubmit;

    /// <summary>
    /// Shared by the callback handler and createsession for credential checks and id lookups.
    /// </summary>
    private BLayer.clsFrmSignUp frmSignUp = new BLayer.clsFrmSignUp();
    /// <summary>
    /// Holds the callback outcome: "Invalid Arguments", "invalid", "already" or "true". It stays ""
    /// when the method name matches neither branch.
    /// </summary>
    private string passValue = "";
    private string temp = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        // Passing the page and the "showResult" client function makes the page emit the client
        // callback script. The returned script string is not kept.
        Page.ClientScript.GetCallbackEventReference(this, "arg", "showResult", "");
        // Removing CompID on every load means it only comes from the current request's query
        // string.
        Session.Remove("CompID");

        if (Request.QueryString.Count != 0)
        {
            // For a first query value of "abc/default.aspx", this gives "ABC". A value of
            // "_session_false" in any case leaves CompID unset.
            string sCompID =Request.QueryString[0].ToUpper().Replace("/DEFAULT.ASPX", "");
            if (sCompID.ToLower() != "_session_false".ToLower())
            {
                Session["CompID"] = Request.QueryString[0].ToUpper().Replace("/DEFAULT.ASPX", "");
            }
        }

        if (!IsPostBack)
        {
            FillForm();
        }

       
        txtCompanyId.Focus();

    }
    protected void lnkbtnForgetPass_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/ForgetPassword.aspx");
    }

    protected void btnSignUp_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/SignUp.aspx");
    }

    /// <summary>
    /// This Method creates Session.
    /// </summary>
    /// <param name="loginID">Identification of user</param>
    private void createsession(string companyID, string loginID, string password)
    {
        String companyId, userId, finYear, isconsolidated, login;
        String clientId = "";
        login = loginID;
        clsDBOperation objDBOp = new clsDBOperation();
        userId = frmSignUp.getUserId(companyID, loginID);
        companyId = frmSignUp.getCompanyId(companyID);
        clsLoginHistory objLogin = new clsLoginHistory();
        clsLastInformation objInfo = new clsLastInformation();
        clsGeneralInfo objGenInfo = new clsGeneralInfo();

        // Must run before GenerateLicenseSession, because finYear is filled here as an out value.
        objInfo.GenerateDefaultSession(Convert.ToInt32(userId),out finYear,out isconsolidated,out clientId);

        objGenInfo.GenerateLicenseSession(companyId, finYear);

        // Records the login against the client's IP address and returns the history id kept in
        // Session for later use.
        string sLoginHistoryId = objLogin.setLogin(userId, Request.UserHostAddress);

        Session["CompID"] = companyId;
        Session["UserID"] = userId;
        Session["LoginID"] = login;
        Session["FinYear"] =finYear;
        Session["IsConsolidated"] = isconsolidated;
        // ClientId is only written when non-empty, so an empty result does not overwrite an
        // existing ClientId in the session.
        if (!string.IsNullOrEmpty(clientId))
        {
            Session["ClientId"] = clientId;
        }
        Session["LoginHistoryId"] = sLoginHistoryId;
    }

    private void FillForm()
    {
        // Without a non-empty CompID, the company rows stay visible for manual entry. Otherwise
        // they are hidden and the textbox is prefilled, so the known id is still posted.
        if (Session["CompID"] != null)
        {
            if (Session["CompID"].ToString() == string.Empty || Session["CompID"].ToString() == "")
            {
                tr1.Visible = true;
                trCompany.Visible = true;
            }
            else
            {
                tr1.Visible = false;
                trCompany.Visible = false;
                txtCompanyId.Text = Session["CompID"].ToString();
            }
            
        }
        else
        {
            tr1.Visible = true;
            trCompany.Visible = true;
        }

    }

    public void RaiseCallbackEvent(string eventArgument)
    {
        string strVarLocationIP = eventArgument;
        string[] sSplitted;
        string strMethod;
        string username, p;
        string compid;

            // The argument is expected as method├company├login├password, for example
            // "login├ABC├user1├pw". Any other number of parts is rejected.
            char[]  diterrr = {'├'};
            sSplitted = strVarLocationIP.Split(diterrr);

            if (sSplitted.Length != 4)
            {
                passValue = "Invalid Arguments";
                return;
            }

            strMethod = sSplitted[0];
            compid = sSplitted[1];
            username = sSplitted[2];
            p = sSplitted[3];

            // When credentials are valid and the user has no active login, the session is created
            // and "true" is returned. An active login returns "already" so the client can confirm,
            // and bad credentials return "invalid".
            if (sSplitted[0].ToLower() == "login")
            {
                bool isValid;

                isValid = frmSignUp.CheckValidUserforLogin(compid, username, p);



                if (isValid == true)
                {
                    String userid;
                    userid = frmSignUp.getUserId(compid, username);
                    clsLoginHistory o = new clsLoginHistory();
                    if (!o.CheckUserAlreadyLogin(userid))
                    {
                        passValue = "true";
                        createsession(compid, username, passValue);
                    }
                    else
                    {
                        passValue = "already";



                    }
                }
                else
                {
                    passValue = "invalid";
                    return;
                }

            }
            else if (sSplitted[0].ToLower() == "already")
            {
                // In the "already" branch, credentials are checked again because this is a
                // separate callback. The spLoginHistory action "LogoutUserWithUserId" then ends
                // the user's earlier login before the new session is built.
                if (!frmSignUp.CheckValidUserforLogin(compid, username, p))
                {
                    passValue = "invalid";
                    return;
                }

                string userid;
                userid = "";
                userid = frmSignUp.getUserId(compid, username);
                Hashtable htLogin = new Hashtable();
                clsDBOperation objDb = new clsDBOperation();
                htLogin.Clear();
                htLogin.Add("Action", "LogoutUserWithUserId");
                htLogin.Add("nUserID", userid);
                objDb.GetDataSet("spLoginHistory", CommandType.StoredProcedure, htLogin);
                passValue = "true";
                createsession(compid, username, passValue);
            }

    }

    /// <summary>
    /// Returns the value RaiseCallbackEvent left in passValue during this request.
    /// </summary>
    public string GetCallbackResult()
    {
        return passValue;
    }
}

/*
 * Drives a self-service sign-up page that collects company, address and administrator-login
 * details, creates the account and notifies the new user. Page_preInit and Page_Load switch the
 * master page and check query-string values when SAAStype() reports "icai", and Page_Load also
 * fills the question, country, state and city lists on first display. btnsave_Click runs its
 * checks in order (terms box, captcha, company-ID availability), copies the form into the shared
 * Prop object through setProperty, saves it, stores company and user IDs in session, sends mail
 * and SMS and redirects. The fields sFn and sdr carry query-string values from Page_Load to the
 * click handler within one request.
 */
using System;
using System.Data;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BLayer;
using System.Web.ApplicationServices;

public partial class frmSign_Up : System.Web.UI.Page 
{
    /// <summary>
    /// Property bag filled by setProperty from the form and passed to frmSignUp.Save; its
    /// sCompanyId is also copied into session after saving.
    /// </summary>
    BLayer.clsCPfrmSignUp Prop = new BLayer.clsCPfrmSignUp();
    BLayer.clsFillControl fillCtrl = new BLayer.clsFillControl();
    BLayer.clsFrmSignUp frmSignUp = new BLayer.clsFrmSignUp();
    BLayer.clsCommonfunction clsComm = new BLayer.clsCommonfunction();
    /// <summary>
    /// Query-string values fn and dr, set by Page_Load only in "icai" mode. A new page object
    /// serves each request, so they start empty on every postback until Page_Load runs again, which
    /// happens before any click handler.
    /// </summary>
    string sFn = "";
    string sdr = "";

    /// <summary>
    /// The master page must be chosen in PreInit, because the page framework raises an error if
    /// MasterPageFile changes after that stage.
    /// </summary>
    protected void Page_preInit(object sender, EventArgs e)
    {
        if (clsVersion.SAAStype().ToLower() == "icai")
        {
            this.MasterPageFile = "ICAIMasterPage.Master";
        }
   }
    protected void Page_Load(object sender, EventArgs e)
    {
        // In "icai" mode this check runs on every request, postbacks included, so a postback whose
        // URL lacks fn, dr or rn is redirected away before any button handler runs.
        if (clsVersion.SAAStype().ToLower() == "icai")
        {
            tbStep.Visible = false;
            // All three of fn, dr and rn must be present; if any one is missing, the request goes
            // to the message page.
            if (!(Request.QueryString["fn"] == null || Request.QueryString["dr"] == null || Request.QueryString["rn"] == null))
            {
                sFn = Request.QueryString["fn"].ToString();
                sdr = Request.QueryString["dr"].ToString();

                // rn must equal fn followed by dr, spelled backwards and compared without regard
                // to case. For example, fn "ab" and dr "12" give "ab12", which reverses to "21ba",
                // so rn "21BA" passes and rn "ab12" is rejected.
                string strFnSdr = sFn + sdr;
                string res = "";
                // Enumerable.Reverse walks the string as a sequence of chars, so res is built from
                // the last character to the first.
                foreach (char c in strFnSdr.Reverse())
                {
                    string hv = c.ToString();
                    res += hv;
                }
                if (Request.QueryString["rn"].ToString().ToLower() != res.ToString().ToLower())
                {
                    Response.Redirect("messageReq.aspx?MessageId=Invalid request. ");
                    return;
                }
            }
            else
            {
                Response.Redirect("messageReq.aspx?MessageId=Invalid request. ");
                return;
            }


        }

        // Lists are filled only on first display; on postbacks, view state keeps their items and
        // selections.
        if (!IsPostBack)
        {
            // Pressing Enter in any field submits through the save button.
            this.Form.DefaultButton = btnsave.UniqueID;
            
            fillControls();
            DisplayMessage();
            txtCompanyName.Focus();

        }

    }
    protected void btnsave_Click(object sender, EventArgs e)
    {
        try
        {
            if (chkTermsConditions.Checked == false)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Please Select Terms and Conditions before submission !');", true);
                ScriptManager.RegisterStartupScript(this, this.GetType(), "", "Reset();", true);

                return;
            }

            // ValidateCaptcha stores its result in UserValidated, which is read next, so the
            // verification text has to be typed on this same postback.
            ccJoin.ValidateCaptcha(txtVerify.Text);

            if (ccJoin.UserValidated == false)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Please write correct word verification code !');", true);
                ScriptManager.RegisterStartupScript(this, this.GetType(), "", "Reset();", true);
                return;
            }

            // CheckAvailability returning false means the company ID is free; true leads to the
            // else branch, which reports a duplicate.
            if (frmSignUp.CheckAvailability(txtCompanyId.Text) == false)
            {
                // Failures from here on, such as non-numeric list values in setProperty or errors
                // while saving or sending, land in the inner catch, which re-enables the save
                // button so the user can resubmit.
                try
                {
                    // The button is disabled before the work starts. It is turned back on only on
                    // the duplicate-member path and in the inner catch.
                    btnsave.Enabled = false;
                    setProperty();
                    string sAddress = "http://" + Request.Url.Authority + Request.ApplicationPath;

                    // With Action=Edit nothing is saved, yet the mail, SMS, session values and
                    // redirect below still run.
                    if (Request.QueryString["Action"] != "Edit")
                    {
                        bool IsID = false;
                        // Only "icai" mode checks the fn/dr pair. In other modes IsID stays false
                        // and Save is called.
                        if (clsVersion.SAAStype().ToLower() == "icai")
                        {
                            IsID = frmSignUp.CheckAvailabilityForICAI(sFn, sdr);
                        }
                        if (IsID == false)
                        {
                            frmSignUp.Save(Prop);
                        }
                        else
                        {
                            btnsave.Enabled = true;
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Firm Id And MemberShip Number Already Exists !');", true);
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "", "Reset();", true);
                            return ;
                        }
                    }


                    // The two HTML mail templates differ only in their heading text, and both
                    // carry the same #...# tokens that the Replace calls below fill in.
                    string sBody = "";
                    if (clsVersion.SAAStype().ToLower() == "icai")
                    {
                        sBody = "<table width=\"600\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\" style=\"background-color:#006baf; height:530px; padding:9px;\">   <tr>     <td><table width=\"583\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\"  style=\"background-color:#fff; height:534px; padding-left:18px; padding-right:25px; padding-top:29px; padding-bottom:15px;\">   <tr>     <td valign=\"top\"><table width=\"541\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\">   <tr>    <td style=\"height:34px; border-bottom:#d1d1d1 1px solid;\"><span style=\"font-family:Arial, Helvetica, sans-serif; color:#F90; font-size:30px; font-weight:bold;\"><em>ICAI-</em></span><span style=\" font-family:'Arial Black', Gadget, sans-serif; color:#006baf; font-size:30px; font-weight:bold;\">XB</span><span style=\"font-family:Arial, Helvetica, sans-serif; color:#00; font-size:30px; font-weight:bold;\">RL</span></td>   </tr>  <tr>     <td style=\"font-family:Arial, Helvetica, sans-serif; color:#333; font-size:13px;\"><p><br />         <br />         Dear <span>#UserName#</span> (<span>#ComapnyName#</span>),<br />     </p>      <p>Thank you for signing up with us. Your new account has been setup and you can now login to our client area using the details below.<br />         <br />       </p>       <p style=\"border:dashed 1px #999; padding:5px; background-color:#EEE; width:356px;\"><strong>Company ID  :</strong> #CompanyID# <br />          <strong>User ID          :</strong> #UserID#<br />          <strong>Password      :</strong> #Password#</p>       <p><br />         To login, visit : <a href=\"#URL#\" target=\"_blank\">#URL#</a><br />         <br />         <br /> <br />         If you have any comments/questions/queries or required any help related with eXBace, please contact our support team in the below given details.</p>                   <p><strong>Phone  :</strong> +00-000-0000000 (Multi Lines)<br />         <strong>Email   :</strong> support@vendor.example</p>       <p>        <br />       </p></td>   </tr>   <tr>     <td style=\"height:34px; border-top:#d1d1d1 1px solid; padding-top:15px;\"><table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">       <tr>         <td width=\"12%\" align=\"center\" style=\"font-family:Arial, Helvetica, sans-serif; color:#000; font-size:11px;\"><img src=\"http://www.vendor.example/images/logosml.jpg\" alt=\"\" width=\"55\" height=\"56\" /></td>         <td width=\"57%\" style=\"font-family:Arial, Helvetica, sans-serif; color:#000; font-size:11px;\">Developed and Promoted by<br />           <span style=\"font-family:Arial, Helvetica, sans-serif; color:#065c93; font-size:15px;\"><strong>Example Vendor Pvt. Ltd.</strong></span><br /> (An ISO 9001:2000 Certified IT Company)</td>         <td width=\"31%\" align=\"center\" style=\"font-family:Arial, Helvetica, sans-serif; color:#000; font-size:12px;\"><a href=\"http://www.vendor.example/\" target=\"_blank\">www.vendor.example</a></td>       </tr>     </table></td>   </tr> </table> &nbsp;</td>   </tr> </table> </td>   </tr> </table> ";

                    }
                    else
                    {
                        sBody = "<table width=\"600\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\" style=\"background-color:#006baf; height:530px; padding:9px;\">   <tr>     <td><table width=\"583\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\"  style=\"background-color:#fff; height:534px; padding-left:18px; padding-right:25px; padding-top:29px; padding-bottom:15px;\">   <tr>     <td valign=\"top\"><table width=\"541\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\">   <tr>    <td style=\"height:34px; border-bottom:#d1d1d1 1px solid;\"><span style=\"font-family:Arial, Helvetica, sans-serif; color:#F90; font-size:30px; font-weight:bold;\"><em>e</em></span><span style=\" font-family:'Arial Black', Gadget, sans-serif; color:#006baf; font-size:30px; font-weight:bold;\">XB</span><span style=\"font-family:Arial, Helvetica, sans-serif; color:#00; font-size:30px; font-weight:bold;\">ace</span></td>   </tr>  <tr>     <td style=\"font-family:Arial, Helvetica, sans-serif; color:#333; font-size:13px;\"><p><br />         <br />         Dear <span>#UserName#</span> (<span>#ComapnyName#</span>),<br />     </p>      <p>Thank you for signing up with us. Your new account has been setup and you can now login to our client area using the details below.<br />         <br />       </p>       <p style=\"border:dashed 1px #999; padding:5px; background-color:#EEE; width:356px;\"><strong>Company ID  :</strong> #CompanyID# <br />          <strong>User ID          :</strong> #UserID#<br />          <strong>Password      :</strong> #Password#</p>       <p><br />         To login, visit : <a href=\"#URL#\" target=\"_blank\">#URL#</a><br />         <br />         <br /> <br />         If you have any comments/questions/queries or required any help related with eXBace, please contact our support team in the below given details.</p>                   <p><strong>Phone  :</strong> +00-000-0000000 (Multi Lines)<br />         <strong>Email   :</strong> support@vendor.example</p>       <p>        <br />       </p></td>   </tr>   <tr>     <td style=\"height:34px; border-top:#d1d1d1 1px solid; padding-top:15px;\"><table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">       <tr>         <td width=\"12%\" align=\"center\" style=\"font-family:Arial, Helvetica, sans-serif; color:#000; font-size:11px;\"><img src=\"http://www.vendor.example/images/logosml.jpg\" alt=\"\" width=\"55\" height=\"56\" /></td>         <td width=\"57%\" style=\"font-family:Arial, Helvetica, sans-serif; color:#000; font-size:11px;\">Developed and Promoted by<br />           <span style=\"font-family:Arial, Helvetica, sans-serif; color:#065c93; font-size:15px;\"><strong>Example Vendor Pvt. Ltd.</strong></span><br /> (An ISO 9001:2000 Certified IT Company)</td>         <td width=\"31%\" align=\"center\" style=\"font-family:Arial, Helvetica, sans-serif; color:#000; font-size:12px;\"><a href=\"http://www.vendor.example/\" target=\"_blank\">www.vendor.example</a></td>       </tr>     </table></td>   </tr> </table> &nbsp;</td>   </tr> </table> </td>   </tr> </table> ";
                    }

                    // Each token must match the template text exactly, including the #ComapnyName#
                    // spelling; a token that finds no match stays in the mail unchanged.
                    sBody = sBody.Replace("#UserName#", txtFirstName.Text.Trim() + " " + txtLastName.Text.Trim());
                    sBody = sBody.Replace("#ComapnyName#", txtCompanyName.Text);
                    sBody = sBody.Replace("#CompanyID#", txtCompanyId.Text);
                    sBody = sBody.Replace("#UserID#", txtUserName.Text);
                    sBody = sBody.Replace("#Password#", txtPassword.Text);
                    sBody = sBody.Replace("#URL#", sAddress + "?" + txtCompanyId.Text);
                    // These lookups by company ID run after Save. DefaultReg reads CompID32 and
                    // the user ID stored here, so it must be called after these lines.
                    Session["CompID"] = Prop.sCompanyId;
                    Session["CompID32"] = frmSignUp.getCompanyId(txtCompanyId.Text);
                    // The user ID is looked up for the role name "Administrator" under the company
                    // ID just stored in session.
                    Session["UserID"] = frmSignUp.getUserId(Session["CompID"].ToString(), "Administrator");

                    clsComm.SendEmail("User Information", sBody, txtEmail.Text);

                    String MessageBody = "Your Login Information is - Company ID: " + txtCompanyId.Text + " User Name: " + txtUserName.Text + " Password: " + txtPassword.Text + " visit :" + sAddress + "?" + txtCompanyId.Text;
                    // The SMS repeats the login details and the link from the mail; the third
                    // argument is a fixed string.
                    clsComm.SendSMS(txtMobile.Text, MessageBody, "GALNELIO");
                    // Sign-ups in "icai" mode also get a default registration row before the
                    // thank-you page; other modes go on to choose a plan.
                    if (clsVersion.SAAStype().ToLower() == "icai")
                    {
                        DefaultReg();
                        Response.Redirect("Thankyou.aspx");
                    }
                    else
                    {
                        Response.Redirect("ChoosePlan.aspx");
                    }

                }
                catch (Exception ex)
                {
                    btnsave.Enabled = true;
                    // Only the exception message is shown. Work finished before the failure, such
                    // as the save, is left as it is.
                    lblMessage.Text = ex.Message;
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "", "Reset();", true);
                }
            }
            else
            {
                // On a duplicate ID, the verification text is cleared so it must be entered again,
                // and focus returns to the ID box.
                lblAvailable.Text = "";
                txtVerify.Text = "";
                lblAvailable.ForeColor = System.Drawing.Color.Red;
                lblAvailable.Text = "Company ID Already Exists , Enter New Id !";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Company ID Already Exists , Enter New Id !');", true);
                txtCompanyId.Focus();
                ScriptManager.RegisterStartupScript(this, this.GetType(), "", "Reset();", true);
                return;
            }
        }
        catch (Exception ee)
        {
            // The outer catch covers the earlier checks, such as an exception from ValidateCaptcha
            // or CheckAvailability; it leaves the save button as it was.
            lblAvailable.Text = "";
            lblMessage.Text = ee.Message.ToString();
        }
    }

    /// <summary>
    /// Adds one row through the spRegistrationOnline stored procedure, passing parameters by name
    /// from a Hashtable. It depends on Session CompID32 and the user ID stored by btnsave_Click,
    /// and ToString() throws if either is missing. The year, product, count and sub-user values are
    /// fixed literals.
    /// </summary>
    protected void DefaultReg()
    {
        Hashtable ht = new Hashtable();
        ht.Clear();
        ht.Add("Action", "Save");
        ht.Add("CompanyId", txtCompanyId.Text);
        ht.Add("uCompID", Session["CompID32"].ToString());
        ht.Add("sFinYear", "2013");
        ht.Add("ProdectId", "1");
        ht.Add("NoOfReturn", "10");
        ht.Add("NoofSubUsers", "0");
        ht.Add("InsertUserId", Session["UserId"].ToString());
        clsDBOperation obj = new clsDBOperation();
        DataSet dsc = obj.GetDataSet("spRegistrationOnline", CommandType.StoredProcedure, ht);
    }
    /// <summary>
    /// Refills the state list for the chosen country and turns the PIN pattern check on only when
    /// the country text, upper-cased, equals INDIA.
    /// </summary>
    protected void ddlCountry_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillCtrl.fillStates(ddlState, ddlCountry.SelectedItem.Value);
        if (ddlCountry.SelectedItem.Text.ToUpper() == "INDIA")
        {
            RegularExpressionValidator2.Enabled = true;
            ValidatorCalloutExtender20.Enabled = true;
            // The pattern accepts exactly six digits: "400001" passes, while "40001" and "4000011"
            // fail.
            RegularExpressionValidator2.ValidationExpression = "^(\\d{6}$)";
        }
        else
        {
            RegularExpressionValidator2.Enabled = false;
            ValidatorCalloutExtender20.Enabled = false;
        }
        // After this handler runs, the verification text is empty and must be typed again.
        txtVerify.Text = "";
    }

    protected void ddlState_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The city list is filled from the selected state, so the state list must already hold a
        // selection or SelectedItem is null.
        fillCtrl.fillDistrict(ddlCity, ddlState.SelectedItem.Value);
        txtVerify.Text = "";
    }
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("Default.aspx");
    }
    /// <summary>
    /// Lets the user test an ID before submitting. btnsave_Click repeats the same CheckAvailability
    /// call at save time.
    /// </summary>
    protected void lbkbtnCheckComanyId_Click(object sender, EventArgs e)
    {
        if (frmSignUp.CheckAvailability(txtCompanyId.Text) == false)
        {
            lblAvailable.Text = Resources.Message.CompanyAvailable;
            lblAvailable.ForeColor = System.Drawing.Color.Green;
        }
        else
        {
            lblAvailable.Text = "Company ID Already Exists , Enter New Id !";
            lblAvailable.ForeColor = System.Drawing.Color.Red;
        }
        txtVerify.Text = "";
        // trCheck is made visible so the availability result can be seen.
        trCheck.Visible = true;
    }

    #region Function Section
    /// <summary>
    /// Order matters: countries come first, then states for the selected country, then cities for
    /// the selected state, and each handler reads the list filled just before it. The handlers
    /// ignore sender and e, so null is passed for both.
    /// </summary>
    private void fillControls()
    {
        fillCtrl.FillSecreatQuestion(ddlSecreatQuestion);
        fillCtrl.fillCountry(ddlCountry);
        ddlCountry_SelectedIndexChanged(null, null);
        ddlState_SelectedIndexChanged(null, null);
    }
    /// <summary>
    /// Copies the form into Prop field by field. Convert.ToInt16 throws on a non-numeric selection
    /// or on one above 32767, and the inner catch in btnsave_Click reports it. fn and dr become FID
    /// and MID only in "icai" mode; otherwise both are empty and CompanyType takes the other fixed
    /// value.
    /// </summary>
    private void setProperty()
    {
        Prop.sCompanyId = txtCompanyId.Text;
        Prop.sCompanyName = txtCompanyName.Text;
        Prop.sOfficeNo = txtOfficeNo.Text;
        Prop.sBuildingName = txtBuildingName.Text;
        Prop.sBuildingNo = txtBuildingNo.Text;
        Prop.sArea = txtArea.Text;
        Prop.nCityID = Convert.ToInt16(ddlCity.SelectedValue);
        Prop.nStateID = Convert.ToInt16(ddlState.SelectedValue);
        Prop.nCountryID = Convert.ToInt16(ddlCountry.SelectedValue);
        Prop.sPIN = txtPin.Text;


        if (clsVersion.SAAStype().ToLower() == "icai")
        {
            Prop.FID = sFn;
            Prop.MID = sdr;
            Prop.CompanyType = "ICAI";
        }
        else
        {
            Prop.CompanyType = "GALNELIO";
            Prop.FID = "";
            Prop.MID = "";
        }

        Prop.sUserFirstName = txtFirstName.Text;
        Prop.sUserLastName = txtLastName.Text;
        Prop.sLoginId = txtUserName.Text;
        Prop.sPassword = txtPassword.Text;
        Prop.nScrQestionId = Convert.ToInt16(ddlSecreatQuestion.SelectedValue);
        Prop.sScrAnswer = txtAnswer.Text;
        Prop.sPhone = txtPhone.Text;
        Prop.sMobile = txtMobile.Text;
        Prop.sEmail = txtEmail.Text;
    }

    /// <summary>
    /// Does the reverse of setProperty for the company and address fields, reading from a different
    /// property type. Setting SelectedValue to a value the list lacks raises an exception, so each
    /// list must already hold the matching item.
    /// </summary>
    private void getProperty(BLayer.clsCPfrmNewCompany Prop)
    {
        txtCompanyId.Text = Prop.sCompanyId;
        txtCompanyName.Text = Prop.sCompanyName;
        txtBuildingName.Text = Prop.sBuildingName;
        txtBuildingNo.Text = Prop.sBuildingNo;
        txtArea.Text = Prop.sArea;
        ddlCity.SelectedValue = Convert.ToString(Prop.nCityID);
        ddlState.SelectedValue = Convert.ToString(Prop.nStateID);
        ddlCountry.SelectedValue = Convert.ToString(Prop.nCountryID);
        txtPin.Text = Prop.sPIN;
    }
    /// <summary>
    /// Only Mesg=Save maps to a text; any other value clears the label, and a missing Mesg leaves
    /// the label unchanged.
    /// </summary>
    private void DisplayMessage()
    {
        if ((Request.QueryString["Mesg"]) != null)
        {
            string Message1 = Request.QueryString["Mesg"].ToString();
            switch (Message1)
            {
                case "Save":
                    lblMessage.Text = Resources.Message.Save;
                    break;
                default:
                    lblMessage.Text = string.Empty;
                    break;
            }
        }
    }
    #endregion

    protected void lnlbtnCaptch_Click(object sender, ImageClickEventArgs e)
    {
    
    }
}

/*
 * Runs a sign-up page that registers a company, or a firm, together with its administrator login.
 * Each request reads the company type from the session in Page_Load, which sets the captions, the
 * logo and whether the ICAI row and its validator are used. On the first request, a type that is
 * already registered is sent to Login.aspx; otherwise the state list is filled. Picking a state
 * fills the city list. The Next button copies the form into Prop through setProperty, saves it,
 * stores the company and user ids in the session and redirects to the login page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using BLayer;

public class UserInfo : System.Web.UI.Page
{
    protected System.Web.UI.WebControls.Image Image1;
    protected System.Web.UI.WebControls.Label lblCompanyName;
    protected System.Web.UI.WebControls.TextBox txtcname;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender1;
    protected System.Web.UI.WebControls.TextBox txtMSN;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator12;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender13;
    protected System.Web.UI.HtmlControls.HtmlTableRow ICAI;
    protected System.Web.UI.WebControls.TextBox txtuname;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender2;
    protected System.Web.UI.WebControls.TextBox txtcnumber;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender3;
    protected System.Web.UI.WebControls.TextBox txtEmail;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender4;
    protected System.Web.UI.WebControls.RegularExpressionValidator RequiredFieldValidator5;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender5;
    protected System.Web.UI.WebControls.TextBox txtLine1;
    protected System.Web.UI.WebControls.TextBox txtArea;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender6;
    protected System.Web.UI.WebControls.DropDownList ddlState;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender7;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender8;
    protected System.Web.UI.WebControls.DropDownList ddlCity;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator9;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender9;
    protected System.Web.UI.WebControls.TextBox txtPassword;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator10;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender10;
    protected System.Web.UI.WebControls.TextBox txtConfirmPass;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator11;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender11;
    protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender12;
    protected System.Web.UI.WebControls.Button btnNext;
    protected System.Web.UI.UpdatePanel UpdatePanel1;

    /// <summary>
    /// These business-layer objects are created anew for each request; Prop carries nothing between
    /// postbacks and is only filled by setProperty just before Save.
    /// </summary>
    BLayer.clsFillControl fillCtrl = new BLayer.clsFillControl();
    BLayer.clsFrmSignUp frmSignUp = new BLayer.clsFrmSignUp();
    BLayer.clsCPfrmSignUp Prop = new BLayer.clsCPfrmSignUp();
    /// <summary>
    /// Page_Load reloads this from the session on every request, and ASP.NET runs Page_Load before
    /// click and change handlers, so btnNext_Click always sees the current type.
    /// </summary>
    private string sCompType="";
    protected void Page_Load(object sender, EventArgs e)
    {
        sCompType = clsVersion.GetCompTypeSession();
       // Any type other than "KDK" takes the else branch, which shows the ICAI row and makes
       // txtMSN required through RequiredFieldValidator12.
       if (sCompType == "KDK")
       {
           lblCompanyName.Text = "Company Name";
           Image1.ImageUrl = "images/eXB_giff.gif";
           ICAI.Visible = false;
           RequiredFieldValidator12.Enabled = false;
       }
       else
       {
           lblCompanyName.Text = "Firm Name";
           RequiredFieldValidator1.ErrorMessage = "Please Enter Firm Name";
           Image1.ImageUrl = "images/ICAIeXB_giff.gif";
           ICAI.Visible = true;
           RequiredFieldValidator12.Enabled = true;
       }
        // The availability check and the state fill for country "1" run only on the first request,
        // not on postbacks.
        if (IsPostBack==false )
        {

            if (frmSignUp.CheckAvailability(sCompType ))
              { 
                  Response.Redirect("Login.aspx");
                  return;
              }
            fillCtrl.fillStates(ddlState, "1");
             
        }
    }
    protected void btnNext_Click(object sender, EventArgs e)
    {
        BLayer.clsFrmSignUp objsignup = new BLayer.clsFrmSignUp();
        try
        {
            // setProperty is called inside the try so that a conversion error on the city or state
            // selection is shown through the alert in the catch block.
            setProperty();
            // Availability is checked again at click time, so a type registered since the page
            // loaded shows the alert instead of being saved.
            if (objsignup.CheckAvailability(sCompType) == false)
            {
                objsignup.Save(Prop);
                // CompID receives Prop.sCompanyId, which setProperty sets to sCompType; the user
                // id is then looked up for the "Administrator" login that was just saved.
                Session["CompID"] = Prop.sCompanyId;
                Session["UserID"] = objsignup.getUserId(Session["CompID"].ToString(), "Administrator");
                Response.Redirect("Login.aspx");
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('company Already Exists!');", true);

            }
        }
        catch (Exception ex)
        {
            // The message is JavaScript-encoded so that quotes or line breaks in the exception
            // text cannot end the alert's string literal early.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + " !');", true);

        }
    }
    /// <summary>
    /// Fields the form does not collect are set to empty strings, country and security question are
    /// fixed at 1, and the login id is always "Administrator". Names, building and area pass
    /// through clsVersion.ToTitleCase.
    /// </summary>
    private void setProperty()
    {
        Prop.sCompanyId = sCompType;
        Prop.sCompanyName = clsVersion.ToTitleCase(txtcname.Text);
        Prop.sUserFirstName = clsVersion.ToTitleCase(txtuname.Text);
        Prop.sUserLastName = "";
        Prop.sPhone = "";
        Prop.sMobile = txtcnumber.Text;
        Prop.sEmail = txtEmail.Text;
        Prop.sOfficeNo = "";
        Prop.sBuildingName = clsVersion.ToTitleCase(txtLine1.Text);
        Prop.sBuildingNo = "";
        Prop.sArea = clsVersion.ToTitleCase(txtArea.Text);
        // Convert.ToInt16 throws FormatException for an empty or non-numeric value and
        // OverflowException above 32767; btnNext_Click catches both.
        Prop.nCityID = Convert.ToInt16(ddlCity.SelectedValue);
        Prop.nStateID = Convert.ToInt16(ddlState.SelectedValue);
        Prop.nCountryID = Convert.ToInt16("1");
        Prop.sPIN = "";
        Prop.sLoginId = "Administrator";
        Prop.sPassword = txtPassword.Text;
        Prop.nScrQestionId = Convert.ToInt16("1");
        Prop.sScrAnswer = "";
        Prop.FID = txtMSN.Text;
        Prop.CompanyType = sCompType;
        Prop.MID = "";
        
        }


    protected void ddlState_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The selected state's value picks which cities fill ddlCity, and focus then moves to that
        // list.
        fillCtrl.fillDistrict(ddlCity, ddlState.SelectedItem.Value);
        ddlCity.Focus();
    }

    /// <summary>The signed-in user's role and id, as the session holds them.</summary>
    public static string RoleId
    {
        // Convert.ToString turns a missing session key into an empty string, so callers get ""
        // rather than null; the call needs a current HttpContext with session state.
        get { return Convert.ToString(HttpContext.Current.Session["RoleId"]); }
    }

    public static string UserId
    {
        get { return Convert.ToString(HttpContext.Current.Session["UserID"]); }
    }

    /// <summary>The whole number a value holds, 0 when it holds none.</summary>
    public static int ConvertToInt(object oValue)
    {
        int nValue;
        // For example, "42" gives 42; null becomes "" and gives 0; "4.2" and "99999999999" both
        // fail TryParse and give 0.
        return int.TryParse(Convert.ToString(oValue), out nValue) ? nValue : 0;
    }
}

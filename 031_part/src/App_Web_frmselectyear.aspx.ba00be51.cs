/*
 * Lets a user pick a financial year and a report type, keeps the choice in session state and
 * records it against the user. On first load both lists are filled and preselected from the
 * session, with the report type defaulting to "0". On save, the license session is regenerated
 * only when the year is new or changed. The session values are then overwritten, the choice is
 * saved, and a script opens main.htm in the parent frame.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Security.Cryptography;

public class Forms_frmSelectYear : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.DropDownList ddlYear;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender4;
    protected System.Web.UI.WebControls.DropDownList ddlReportType;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender1;
    protected System.Web.UI.WebControls.Button btnSave;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected global::System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Filling the lists on postback would reset the posted selection before btnSave_Click
        // reads it.
        if (!IsPostBack)
        {
            clsGeneralInfo objGen = new clsGeneralInfo();
            objGen.FillReportTypeDDL(ddlReportType);
            objGen.FillFinYearListDDl(ddlYear);
            if (Session["FinYear"] != null)
            {
                ddlYear.SelectedValue = Session["FinYear"].ToString();
            }
            if (Session["IsConsolidated"] == null)
            {
                Session["IsConsolidated"] = "0";
            }
            ddlReportType.SelectedValue = Session["IsConsolidated"].ToString();
        }
    }
    
    protected void btnSave_Click(object sender, EventArgs e)
    {
        clsGeneralInfo objGen = new clsGeneralInfo();
        string drpYear = ddlYear.SelectedItem.Value;
        // Both branches make the same call, so regeneration is skipped only when a year is already
        // stored and equals the chosen one.
        if (Session["FinYear"] == null)
        {
             objGen.GenerateLicenseSession(Session["compID"].ToString(), drpYear);
        }
        else if (Session["FinYear"].ToString() != drpYear)
        {
             objGen.GenerateLicenseSession(Session["compID"].ToString(), drpYear);
        }
        // This must come after the comparison above, which needs the previous year.
        Session["FinYear"] = drpYear;
        Session["IsConsolidated"] = ddlReportType.SelectedItem.Value;
        clsLastInformation Obj = new clsLastInformation();
        // The report type value must be numeric, or Convert.ToInt32 throws a FormatException.
        Obj.SaveRecord(Convert.ToInt32(Session["UserID"]), ddlYear.SelectedItem.Value, Convert.ToInt32(ddlReportType.SelectedItem.Value));
        Response.Write("<script>window.open('main.htm?','_parent');</script>");
    }

}

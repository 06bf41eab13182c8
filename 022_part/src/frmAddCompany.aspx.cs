/*
 * Collects a company's details and address on a web form and saves them through the business
 * layer. The first load fills the country and state lists, leaves the form empty and shows any
 * message passed in the query string. Choosing a state refills the city list. Saving copies the
 * controls into one shared property object, passes it to Save, then redirects back here with a
 * flag that DisplayMessage reads.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Web.SessionState;
using BLayer;


public partial class CMS_Company_frmAddCompany : System.Web.UI.Page,IRequiresSessionState
{
    /// <summary>
    /// Filled from the controls by setProperty just before Save reads it.
    /// </summary>
    clsCPfrmNewCompany Prop = new clsCPfrmNewCompany();
    clsFillControl fillCtrl = new clsFillControl();
    clsFrmNewCompany frmNewCompany = new clsFrmNewCompany();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Filling only on the first request keeps postbacks from resetting the user's selections.
        if (!IsPostBack)
        {
            fillControls();
            fillForm();
            DisplayMessage();
        }
    }
    protected void btnsave_Click(object sender, EventArgs e)
    {
        try
        {
            setProperty();
            frmNewCompany.Save(Prop);
            // The Mesg=Save value is what DisplayMessage checks after the reload.
            Response.Redirect("frmAddCompany.aspx?Mesg=Save");
        }
        catch (Exception e1)
        {
            // A failure while converting the selections or saving shows its message in the label.
            lblMessage.Text = e1.Message.ToString();
        }
    }
    private void fillControls()
    {
        fillCtrl.fillCountry(ddlCountry);
        fillCtrl.fillStates(ddlState, "1");
    }
    private void fillForm()
    {
    }
    
    private void setProperty()
    {
        Prop.sCompanyId = txtCompanyId.Text;
        Prop.sCompanyName = txtCompanyName.Text;
        Prop.sBuildingName = txtBuildingName.Text;
        Prop.sBuildingNo= txtBuildingNo.Text;
        Prop.sArea = txtArea.Text;
        // Convert.ToInt16 throws if a selection is empty, non-numeric or outside the Int16 range,
        // which the caller's catch reports.
        Prop.nCityID = Convert.ToInt16(ddlCity.SelectedValue);
        Prop.nStateID = Convert.ToInt16(ddlState.SelectedValue);
        Prop.nCountryID = Convert.ToInt16(ddlCountry.SelectedValue);
        Prop.sPIN = txtPin.Text;

    }
    /// <summary>
    /// Writes a property object back into the controls, choosing each list item by the string form
    /// of its ID.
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
    private void DisplayMessage()
    {
        
            if (Request.QueryString["Mesg"] != null)
            {
                string sMesg = Request.QueryString["Mesg"].ToString();
                // Only Save shows a message; any other value clears the label.
                switch (sMesg)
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
    protected void ddlState_SelectedIndexChanged(object sender, EventArgs e)
    {
        {
            // A selected value of "0" leaves the city list as it is.
            if (ddlState.SelectedValue != "0")
            {
                fillCtrl.fillDistrict(ddlCity, ddlState.SelectedValue);
            }
        }
    }
}

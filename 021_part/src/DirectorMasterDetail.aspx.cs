/*
 * Adds or edits a director record. On first load with Action=Edit it fetches the record by the ID
 * query value into the text boxes and relabels the save button. Saving checks the date of birth
 * and DIN uniqueness, then copies form and session values onto the entity, passes it to the
 * business layer with the action, and redirects to the list page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DbLayer;
using DateCalculator;

public partial class Forms_DirectorMasterDetail : System.Web.UI.Page
{
    /// <summary>
    /// One business-layer object is shared by loading, validation and saving.
    /// </summary>
    BLLDirectorMaster BllDirector = new BLLDirectorMaster();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Only the first request fills the form, so postbacks keep what the user typed.
        if (!IsPostBack)
        {
            if (Request.QueryString["Action"] == "Edit")
            {
                FillData();
                btnSave.Text = "Update";
            }
        }
    }

    private void FillData()
    {
        tblDirectorMaster objBOL = new tblDirectorMaster();
        objBOL = BllDirector.SelectMaster(Convert.ToInt32(Request.QueryString["ID"].ToString()));

        txtDIN.Text = objBOL.DIN;
        txtFirstName.Text = objBOL.DirectorFirstName;
        txtLastName.Text = objBOL.DirectorLastName;
        txtMiddleName.Text = objBOL.DirectorMiddleName;
        // A null DOB shows an empty box; otherwise it shows as, for example, 05/Mar/1980.
        TextBox1.Text = objBOL.DOB == null ? "" : Convert.ToDateTime(objBOL.DOB).ToString("dd/MMM/yyyy");
        txtDesignation.Text = objBOL.Designation;
        txtQualification.Text = objBOL.Qualification;
    }

    private void SaveData()
    {
        tblDirectorMaster objBOL = new tblDirectorMaster();

        if (Request.QueryString["Action"] == "Edit")
        {
            // In edit mode the stored record is the starting point, so its fields that are not on
            // this form keep their values.
            objBOL = BllDirector.SelectMaster(Convert.ToInt32(Request.QueryString["ID"].ToString()));
        }

        objBOL.nUserId = Convert.ToInt32(Session["UserId"]);
        objBOL.nClientId = Convert.ToInt32(Session["ClientId"]);
        objBOL.uCompID = new Guid(Session["CompID"].ToString());
        objBOL.DIN = txtDIN.Text;
        objBOL.DirectorFirstName = txtFirstName.Text;
        objBOL.DirectorLastName = txtLastName.Text;
        objBOL.DirectorMiddleName = txtMiddleName.Text;
        // An empty box leaves DOB as it was: the loaded value when editing, the default when
        // adding.
        if (TextBox1.Text != "")
        {
            objBOL.DOB = Convert.ToDateTime(TextBox1.Text);
        }
        objBOL.Designation = txtDesignation.Text;
        objBOL.Qualification = txtQualification.Text;
        objBOL.sFinYear = Session["FinYear"].ToString();

        // The Action query value is passed on together with the entity.
        BllDirector.Save(objBOL, Request.QueryString["Action"].ToString());

        // The action is carried back to the list page in the query string.
        Response.Redirect("DirectorMaster.aspx?Action=" + Request.QueryString["Action"].ToString());
    }

    protected void btnSave_Click(object sender, EventArgs e)
    {
        if (TextBox1.Text != "")
        {
            // A future date is rejected before the age calculation runs.
            if (Convert.ToDateTime(TextBox1.Text) > System.DateTime.Now)
            {
                ScriptManager.RegisterStartupScript(this, typeof(UpdatePanel), "Stop", "alert('Directors age cannot be less than 18 years !');", true);
                return;
            }
        }

        if (TextBox1.Text != "")
        {
            DateCalculator.DateCalculator dc = new DateCalculator.DateCalculator(Convert.ToDateTime(TextBox1.Text), System.DateTime.Now);
            dc.CalculateDateDifference();

            // 216 months is 18 × 12; a birth date ten years back gives about 120 months and is
            // rejected.
            if (dc.TotalMonths < 216)
            {
                ScriptManager.RegisterStartupScript(this, typeof(UpdatePanel), "Stop", "alert('Directors age cannot be less than 18 years !');", true);
                return;
            }
        }

        // The DIN lookup is scoped to the session's financial year.
        if (BllDirector.IsExistDIN(txtDIN.Text, Session["FinYear"].ToString()))
        {
            ScriptManager.RegisterStartupScript(this, typeof(UpdatePanel), "Stop", "alert('DIN already exists, Please try another !');", true);
            return;
        }

        SaveData();
    }
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("DirectorMaster.aspx");
    }
    protected void btnReset_Click(object sender, EventArgs e)
    {
        // Reloading the same URL keeps the query string but discards the entered values.
        Response.Redirect(Request.Url.AbsoluteUri, true);
    }
}

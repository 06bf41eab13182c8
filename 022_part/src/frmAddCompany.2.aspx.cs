/*
 * Adds a company record through a web form and keeps the city list in step with the chosen state.
 * The insert handler checks the typed fields with clsGeneral, then copies the trimmed inputs, the
 * shown texts of the three dropdowns and the session user name into a bllcls_Company object. It
 * then reports the result code of that object's InsertCompany call. The state handler opens
 * bllconn, queries Master_City for the selected state and rebinds the city dropdown.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Data;

public partial class CMS_Company_frmAddCompany : System.Web.UI.Page
{
    /// <summary>
    /// The state handler calls OpenConnection before using Conn and closes Conn itself in its
    /// finally block.
    /// </summary>
    clsConnection bllconn = new clsConnection();
    clsEngine bllength = new clsEngine();
    clsSecurity bllsecurity = new clsSecurity();
    /// <summary>
    /// objc holds the field values and also runs the insert, being passed to its own InsertCompany.
    /// </summary>
    bllcls_Company objc = new bllcls_Company();
    clsGeneral objGeneralValidation = new clsGeneral();


    protected void lnkClose_Click(object sender, EventArgs e)
    {
        Response.Redirect("frmViewCompanies.aspx");
    }
    protected void btnInsert_Click(object sender, EventArgs e)
    {
        // A failure after an earlier success is shown red again.
        lblMessage.ForeColor = System.Drawing.Color.Red;
        // Checks run in order (name and ID, then office and building numbers, then PIN), and the
        // first failing check sets the message and skips the insert.
        if (!objGeneralValidation.ValidateWord(txtCompanyName.Text.Trim()) || !objGeneralValidation.ValidateWord(txtCompanyId.Text.Trim()))
        {
            lblMessage.Text="Please enter valid words in text fields";
        }
        else if (!objGeneralValidation.ValidateInteger(txtOfficeNo.Text.Trim()) || !objGeneralValidation.ValidateInteger(txtBuildingNo.Text.Trim()))
        {
            lblMessage.Text = "Please enter valid words in text fields";
        }
        else if (!objGeneralValidation.ValidateInteger(txtPin.Text.Trim()))
        {
            lblMessage.Text = "Please enter valid PIN Number";
        }
        else
        {
            objc.companyName = txtCompanyName.Text.Trim();
            objc.companyId = txtCompanyId.Text.Trim();
            objc.OfficeNo = txtOfficeNo.Text.Trim();
            objc.BuildingNo = txtBuildingNo.Text.Trim();
            objc.BuildingName = txtBuildingName.Text.Trim();
            objc.Area = txtArea.Text.Trim();
            // The displayed text of each selection is stored, not its value.
            objc.Country = ddlCountry.SelectedItem.Text.Trim();
            objc.State = ddlState.SelectedItem.Text.Trim();
            objc.City = ddlCity.SelectedItem.Text.Trim();
            objc.Pin = txtPin.Text.Trim();
            // A missing session entry casts to null rather than throwing.
            objc.Createdby = (string)Session["username"];
            // Result codes: above zero is success, -1 is a duplicate company ID, and any other
            // value is reported as a failed insert.
            int drop = objc.InsertCompany(objc);
            if (drop > 0)
            {
                // The message reads txtCompanyName before ClearText empties it, so this line must
                // stay first.
                lblMessage.Text = "Company '" + txtCompanyName.Text + "'  Inserted Successfully";
               
                ClearText();
                txtCompanyName.Focus();
                // Success is shown in green; the markup starts the label red for the failures.
                lblMessage.ForeColor = System.Drawing.Color.Green;
            }
            else if (drop == -1)
            {
                lblMessage.Text = "Company ID  '" + txtCompanyId.Text + "' already exists";
            }
            else
            {
                lblMessage.Text = "Company '" + txtCompanyName.Text + "' Insertion failed";
            }
        }
        txtCompanyName.Focus();
    }
    /// <summary>
    /// After ClearSelection each dropdown shows its first item again, but the city list keeps the
    /// items bound for the last state.
    /// </summary>
    public void ClearText()
    {
        txtCompanyName.Text = "";
        txtCompanyId.Text = "";
        txtOfficeNo.Text = "";
        txtBuildingNo.Text = "";
        txtBuildingName.Text = "";
        txtArea.Text = "";
        ddlCountry.ClearSelection();
        ddlState.ClearSelection();
        ddlCity.ClearSelection();
        txtPin.Text = "";
    }

    protected void ddlStateCity_SelectedIndexChanged(object sender, EventArgs e)
    {
        SqlCommand cmd;
        SqlCommand cmdcity;
        bllconn.OpenConnection();
        try
        {
            cmd = new SqlCommand("select * from Master_State_city where Log_State=@state", bllconn.Conn);
            cmdcity = new SqlCommand("select * from Master_City where Log_State=@state", bllconn.Conn);
            // Each command gets its own parameter object, because a SqlParameter can belong to
            // only one parameter collection.
            SqlParameter State = new SqlParameter("@state", SqlDbType.VarChar, 200);
            State.Value = ddlState.SelectedItem.Value;
            cmd.Parameters.Add(State);
            cmd.ExecuteNonQuery();
            SqlParameter CityState = new SqlParameter("@state", SqlDbType.VarChar, 200);
            CityState.Value = ddlState.SelectedItem.Value;
            cmdcity.Parameters.Add(CityState);
            cmdcity.ExecuteNonQuery();
            SqlDataReader read;
            SqlDataReader readcity;
            read = cmd.ExecuteReader();
            // A connection holds one open reader at a time, so this one is closed before the next.
            read.Close();
            readcity = cmdcity.ExecuteReader();

            DataTable dt = new DataTable();
            // Load reads the whole result, so the table must contain Log_CityID and Log_City for
            // the binding below.
            dt.Load(readcity);
            ddlCity.DataSource = dt;
            ddlCity.DataValueField = "Log_CityID";
            ddlCity.DataTextField = "Log_City";
            ddlCity.DataBind();
            // The placeholder is inserted after DataBind, because binding replaces the existing
            // items. For example, state value "5" gives "Select City" (value "0") followed by that
            // state's cities.
            ddlCity.Items.Insert(0, new ListItem("Select City", "0"));

            readcity.Close();
        }
        finally
        {
            // Closing the connection also closes a reader left open by an exception.
            bllconn.Conn.Close();
        }
    }
}

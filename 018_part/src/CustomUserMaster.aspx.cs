/*
 * Shows the custom report forms in a grid where each row's status is chosen from a dropdown, and
 * stores those choices for the company, client, financial year and consolidation flag held in
 * session. Page_Load binds the grid once, and Apply reads the rows back in Settings. Settings
 * first deletes and re-copies the client's rows in tblCustomClientData, then passes the per-row
 * values to SaveSettings.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

public partial class Forms_CustomUserMaster : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // With no CompID in session, a script opens the default page in the parent frame and the
        // page stops loading.
        if (Session["CompID"] == null)
        {
            Response.Write("<script>window.open('../default.aspx?_action=_session_false','_parent');</script>");
            return;
        }
       
        // Binding only on the first load keeps posted dropdown choices, so Apply reads what the
        // user picked.
        if (!IsPostBack)
        {
            BindGrid();
        }
    }

    private BLLCustomUserMaster BLLCustom = new BLLCustomUserMaster();    
    DbLayer.DataClasses1DataContext DCDC = new DbLayer.DataClasses1DataContext();

    private void BindGrid()
    {
        if (!BLLCustom.IsCustomUpdate())
        {
            grdeXbace.DataSource = BLLCustom.CustomForms();
        }
        else
        {
            grdeXbace.DataSource = BLLCustom.CustomFormsUpdated();
        }
        grdeXbace.DataBind();
    }

    private void Settings()
    {
        string strStatus = string.Empty;
        string strFormid = string.Empty;
        string strHeader = string.Empty;

        // Row order is the same in all three strings, so index i in each array refers to one row;
        // for ids 5 and 7, "5@7@" is trimmed to "5@7" and split to ["5","7"].
        for (int i = 0; i < grdeXbace.Rows.Count; i++)
        {
            Label lblFormId = (Label)grdeXbace.Rows[i].FindControl("lblFormId");
            strFormid = strFormid + lblFormId.Text.Trim() + "@";

            Label lblFormName = (Label)grdeXbace.Rows[i].FindControl("lblFormName");
            strHeader = strHeader + lblFormName.Text.Trim() + "@";
     
            DropDownList ddlStatus = (DropDownList)grdeXbace.Rows[i].FindControl("ddlStatus");
            strStatus = strStatus + ddlStatus.SelectedValue + "@";
            
        }

        // Math.Max prevents a negative length when the grid has no rows; the empty string then
        // splits into one empty element.
        strStatus = strStatus.Substring(0, Math.Max(0, strStatus.Length - 1));
        strFormid = strFormid.Substring(0, Math.Max(0, strFormid.Length - 1));
        strHeader = strHeader.Substring(0, Math.Max(0, strHeader.Length - 1));
        string[] sFinalStatus = strStatus.Split('@');
        string[] sFinalFormid = strFormid.Split('@');
        string[] sFinalHeader = strHeader.Split('@');

        // The placeholders are sent as command parameters, and deleting first keeps the insert
        // from adding the same rows twice.
        DCDC.ExecuteCommand("DELETE FROM tblCustomClientData WHERE nCompId={0} AND nClientId={1} AND nFinYear={2} AND IsConsolidated={3}", Session["CompId"], Session["ClientId"], Session["FinYear"], Session["IsConsolidated"]);
        
        string strInsertQuery = "INSERT INTO tblCustomClientData SELECT {0},{1},{2},{3},* FROM tblCustomMaster C WHERE Status <> ''";
        DCDC.ExecuteCommand(strInsertQuery, Session["CompId"], Session["ClientId"], Session["FinYear"], Session["IsConsolidated"]);

        BLLCustom.SaveSettings(sFinalFormid, sFinalHeader, sFinalStatus);
        ScriptManager.RegisterStartupScript(this, typeof(UpdatePanel), "Stop", "alert('Custom Report Data updated successfully !');", true);

    }
    protected void btnApply_Click(object sender, EventArgs e)
    {
        Settings();
    }
    protected void btnReset_Click(object sender, EventArgs e)
    {
        // Reloading the same URL drops posted selections and rebinds the grid from stored data.
        Response.Redirect(Request.Url.AbsoluteUri, true);
    }
}

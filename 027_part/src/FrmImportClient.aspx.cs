/*
 * Copies chosen data sets from one client into the client held in session, for the current
 * financial year. Page_Load requires a company and a client in session and a non-zero rights
 * result, then on first load fills both client lists and preselects the session client as the
 * target. The Proceed handler checks rights again, joins the checked items into a comma-separated
 * list of table names and passes it with the source, target, report types, year and user to one
 * stored procedure.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections;
using BLayer;

public partial class Forms_FrmImportClient : System.Web.UI.Page
{
    /// <summary>
    /// The same rights object serves both Page_Load and the Proceed handler.
    /// </summary>
    private BLayer.clsfrmGroupPermissions Permission = new clsfrmGroupPermissions();

    protected void Page_Load(object sender, EventArgs e)
    {
        // With no company in session, the script reloads the top-level window at the default page
        // and the return skips the rest of the load.
        if (Session["CompID"] == null)
        {
            Response.Write("<script>window.open('../default.aspx?_action=_session_false','_parent');</script>");
            return;
        }
        if (Session["ClientId"] == null)
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Select Company first.');", true);
            Response.Redirect("~/forms/frmSelectClientMaster.aspx");
            return;
        }
        // The third argument is the negation of the registration check, and this handler redirects
        // only when the result is 0.
        int retInt = Permission.UserRights(Convert.ToInt32(Session["UserID"].ToString()), "Data Import from other Company", (!(clsVersion.GetRegURM(Session["RegProduct"].ToString(), Session["RegValue"].ToString()))));
        if (retInt == 0)
        {
            Response.Redirect("~/forms/Mesage.aspx?MessageId=NoRights");
            return;
        }
        if (!IsPostBack)
        {
            clsDBOperation OBJDB = new clsDBOperation();
            Hashtable hstbl = new Hashtable();
            hstbl.Clear();
            hstbl.Add("uCompID", Session["CompID"].ToString());
            // Both lists come from the same procedure and parameters, so they hold the same
            // clients.
            OBJDB.FillDropDownList(CmbClientNameTo, "SP_GETCLIENT", System.Data.CommandType.StoredProcedure, hstbl, "sCompanyName", "nClientId");
            OBJDB.FillDropDownList(CmbClientNameFrom, "SP_GETCLIENT", System.Data.CommandType.StoredProcedure, hstbl, "sCompanyName", "nClientId");
            CmbClientNameTo.Items.FindByValue(Session["ClientId"].ToString()).Selected = true;
        }
    }

    protected void BtnProceed_Click(object sender, EventArgs e)
    {
        int retInt = Permission.UserRights(Convert.ToInt32(Session["UserID"].ToString()), "Data Import from other Company", (!(clsVersion.GetRegURM(Session["RegProduct"].ToString(), Session["RegValue"].ToString()))));
        // Unlike Page_Load, this handler redirects only when the result is -1.
        if (retInt == -1)
        {
            Response.Redirect("~/forms/Mesage.aspx?MessageId=NoRights");
            return;
        }

        if (Page.IsValid)
        {
            string tableName = "";
            // Each checked value gets the "tblMCA" prefix and a trailing comma, so values A and B
            // build "tblMCAA,tblMCAB,".
            for (int i = 0; i < chkImportList.Items.Count; i++)
            { 
                if(chkImportList.Items[i].Selected == true)
                {
                    tableName = tableName + "tblMCA" + chkImportList.Items[i].Value.ToString() + ",";
                }                
            }            
            if (tableName == "")
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Select data to import.');", true);
                return;
            }

            clsDBOperation OBJDB = new clsDBOperation();
            Hashtable Hst = new Hashtable();
            Hst.Clear();
            Hst.Add("FromClientId", CmbClientNameFrom.SelectedItem.Value);
            Hst.Add("FromConsolidated", ddlReportTypeFrom.SelectedItem.Value);
            // The target client is read from session, not from CmbClientNameTo.
            Hst.Add("ToClientId", Session["ClientId"].ToString());
            Hst.Add("ToConsolidated", ddlReportTypeTo.SelectedItem.Value);
            Hst.Add("CYear", Session["Finyear"].ToString());
            Hst.Add("InsertBy", Session["UserId"].ToString());
            // Dropping the last character removes the trailing comma, so "tblMCAA,tblMCAB,"
            // becomes "tblMCAA,tblMCAB".
            Hst.Add("TableName", tableName.Substring(0, tableName.Length - 1));
            OBJDB.ExecuteNonQuery("SP_ImportOneClientToAnother", System.Data.CommandType.StoredProcedure, Hst);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Data Import Successfully');", true);
        }
    }
    protected void BtnCancel_Click(object sender, EventArgs e)
    {
        // Leaves the page without running any import.
        Response.Redirect("~/Forms/Home.aspx");
    }
}

using System.Collections;
using System.Data;
using System.Web;

/// <summary>
/// Which forms go into the reports of the selected client and year (tblCustomMaster gives the
/// forms and their default Status, tblCustomClientData a client's own choice; Status "1" shows a
/// form, "0" hides it).
/// </summary>
public class BLLCustomUserMaster
{
    clsDBOperation objMain = new clsDBOperation();

    private Hashtable Scope()
    {
        System.Web.SessionState.HttpSessionState Session = HttpContext.Current.Session;
        Hashtable hst = new Hashtable();
        hst.Add("nCompId", Session["CompId"]);
        hst.Add("nClientId", Session["ClientId"]);
        hst.Add("nFinYear", Session["FinYear"]);
        hst.Add("IsConsolidated", Session["IsConsolidated"]);
        return hst;
    }

    private const string ScopeWhere = " WHERE nCompId=@nCompId AND nClientId=@nClientId AND nFinYear=@nFinYear AND IsConsolidated=@IsConsolidated";

    /// <summary>True when the client has its own settings for this year.</summary>
    public bool IsCustomUpdate()
    {
        return objMain.GetDataTable("SELECT FormId FROM tblCustomClientData" + ScopeWhere, CommandType.Text, Scope()).Rows.Count > 0;
    }

    public DataTable CustomForms()
    {
        return objMain.GetDataTable("SELECT DISTINCT FormId, FormName, Status FROM tblCustomMaster ORDER BY FormId", CommandType.Text, null);
    }

    public DataTable CustomFormsUpdated()
    {
        return objMain.GetDataTable("SELECT DISTINCT FormId, FormName, Status FROM tblCustomClientData" + ScopeWhere + " ORDER BY FormId", CommandType.Text, Scope());
    }

    /// <summary>Sets the chosen status of each row, known by its form and header (arrays aligned by index).</summary>
    public void SaveSettings(string[] sFormIds, string[] sHeaders, string[] sStatuses)
    {
        for (int i = 0; i < sFormIds.Length; i++)
        {
            Hashtable hst = Scope();
            hst.Add("FormId", sFormIds[i]);
            hst.Add("FormName", sHeaders[i]);
            hst.Add("Status", sStatuses[i]);
            objMain.ExecuteNonQuery("UPDATE tblCustomClientData SET Status=@Status" + ScopeWhere + " AND FormId=@FormId AND FormName=@FormName", CommandType.Text, hst);
        }
    }
}

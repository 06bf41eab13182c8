/*
 * Runs stored-procedure validation for a company, client, financial year, consolidation flag and
 * report type, and returns the resulting rows. When the first check finds nothing, it runs an
 * auto-update for the given year and the year before. The auto-update is skipped only if the
 * option procedure says it is off. It then returns the rows of a second error procedure. All
 * database calls go through one shared clsDBOperation instance.
 */
using System;
using System.Web;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

public class clsCheckValidation
{
    /// <summary>
    /// Each call to this helper passes a Hashtable that maps parameter names to values.
    /// </summary>
    clsDBOperation ObjMain=new clsDBOperation();    
    public clsCheckValidation()
	{
	}
    #region BalanceSheet
    public DataSet GetBLoginError(string uCompID,string nClientId,string sCYear,string nIsConsolidate,string ReportType)
    {

        System.Collections.Hashtable hasLoginResult = new System.Collections.Hashtable();
        hasLoginResult.Add("uCompID", uCompID);
        hasLoginResult.Add("nClientId", nClientId);
        hasLoginResult.Add("sCYear", sCYear);
        hasLoginResult.Add("nIsConsolidate", nIsConsolidate);
        hasLoginResult.Add("ReportType", ReportType);
        DataSet dsLoginError = ObjMain.GetDataSet("spValidationCheckForms", CommandType.StoredProcedure, hasLoginResult);

        // An empty first table means the form check found nothing. Only then does the auto-update
        // run, and the result is replaced by spValidationError, called with the same parameters.
        if (dsLoginError.Tables[0].Rows.Count == 0)
        {
            AutoUpdate(uCompID, nClientId, sCYear, nIsConsolidate, ReportType);
            dsLoginError = ObjMain.GetDataSet("spValidationError", CommandType.StoredProcedure, hasLoginResult);
        }
        return dsLoginError;
    }
    public Boolean IsBLoginError(DataSet ds)
    {
        // Any row in the first table counts as an error.
        if (ds.Tables[0].Rows.Count > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    #endregion
    #region Auto Update
    public void AutoUpdate(string uCompID, string nClientId, string sCYear, string nIsConsolidate, string ReportType)
    {
        // The auto-update stays on unless spMCAOption returns a first row whose AutoUpdateStates
        // value is "1". If no table or no row comes back, it stays on.
        Boolean auto_update = true;
        System.Collections.Hashtable hasLoginResult = new System.Collections.Hashtable();
        hasLoginResult.Add("Action", "AutoUpdateStates");
        hasLoginResult.Add("uCompID", uCompID);
        hasLoginResult.Add("nClientId", nClientId);
        hasLoginResult.Add("sFinYear", sCYear);
        hasLoginResult.Add("nIsConsolidate", nIsConsolidate);
        hasLoginResult.Add("ReportType", ReportType);
        DataSet ds = ObjMain.GetDataSet("spMCAOption", CommandType.StoredProcedure, hasLoginResult);
        if (ds.Tables.Count > 0)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["AutoUpdateStates"].ToString() == "1")
                {
                    auto_update = false;
                }
            }
        }
        
        if (auto_update == true)
        {
            hasLoginResult.Clear();
            hasLoginResult.Add("uCompID", uCompID);
            hasLoginResult.Add("nClientId", nClientId);
            hasLoginResult.Add("sFinYear", sCYear);
            hasLoginResult.Add("nIsConsolidate", nIsConsolidate);
            // The user id comes from the current web session, so this needs an HTTP request that
            // has a session.
            hasLoginResult.Add("uInsertBy", System.Web.HttpContext.Current.Session["UserId"].ToString());
            hasLoginResult.Add("ReportType", ReportType);
            DataSet dsAutoUpdate = ObjMain.GetDataSet("spAutoUpdate", CommandType.StoredProcedure, hasLoginResult);

            String sprevious_year;
            // Each part of "start-end" is lowered by one. For example, "2023-24" gives "2022-23",
            // and "2023-2024" gives "2022-2023".
            int startyear = Convert.ToInt16(sCYear.ToString().Split('-')[0].ToString()) - 1;
            String endyear = (Convert.ToInt16(sCYear.ToString().Split('-')[1].ToString()) - 1).ToString();
            sprevious_year = startyear.ToString() + "-" + endyear;
            //Previous Year
            hasLoginResult.Clear();
            hasLoginResult.Add("uCompID", uCompID);
            hasLoginResult.Add("nClientId", nClientId);
            hasLoginResult.Add("sFinYear", sprevious_year);
            hasLoginResult.Add("nIsConsolidate", nIsConsolidate);
            hasLoginResult.Add("uInsertBy", System.Web.HttpContext.Current.Session["UserId"].ToString());
            hasLoginResult.Add("ReportType", ReportType);
            // Runs the same auto-update for the previous year.
            dsAutoUpdate = ObjMain.GetDataSet("spAutoUpdate", CommandType.StoredProcedure, hasLoginResult);
            
        }
    }
    #endregion
}

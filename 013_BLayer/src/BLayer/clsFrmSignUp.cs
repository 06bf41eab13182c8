/*
 * Registers companies and answers sign-in lookups through spSignUp, apart from two direct queries
 * on tblCompany. GetTable adds the Action key to a new Hashtable and runs the procedure; GetValue
 * reduces that result to its first cell, or an empty string when no row comes back. Existence
 * checks turn any returned row into true, and Save sends every registration field in one call.
 */
using System.Collections;
using System.Data;

namespace BLayer
{
    /// <summary>
    /// Companies and their logins (spSignUp). A company is known by its company id (the code
    /// typed at sign-in, here the company type) and by its uCompID.
    /// </summary>
    public class clsFrmSignUp
    {
        clsDBOperation objMain = new clsDBOperation();

        /// <summary>
        /// Adds Action to the caller's table; each public method builds a new table, since a second
        /// Add of the same key would throw.
        /// </summary>
        private DataTable GetTable(string sAction, Hashtable hst)
        {
            hst.Add("Action", sAction);
            return objMain.GetDataTable("spSignUp", CommandType.StoredProcedure, hst);
        }

        private string GetValue(string sAction, Hashtable hst)
        {
            DataTable dt = GetTable(sAction, hst);
            // An empty string stands for not found, so callers cannot tell a missing row from a
            // row whose first cell is empty or DBNull.
            return dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : "";
        }

        /// <summary>True when a company with this company id exists.</summary>
        public bool CheckAvailability(string sCompanyId)
        {
            Hashtable hst = new Hashtable();
            hst.Add("sCompanyId", sCompanyId);
            // Returns true when the id is already taken, so a caller must read true as
            // unavailable.
            return GetTable("CheckAvailability", hst).Rows.Count > 0;
        }

        /// <summary>True when a company with this firm id and membership number exists.</summary>
        public bool CheckAvailabilityForICAI(string sFID, string sMID)
        {
            Hashtable hst = new Hashtable();
            hst.Add("FID", sFID);
            hst.Add("MID", sMID);
            // Runs as parameterised text rather than through spSignUp; FID and MID must both match
            // the same row.
            return objMain.GetDataTable("SELECT c.uCompID FROM tblCompany c WHERE c.FID = @FID AND c.MID = @MID", CommandType.Text, hst).Rows.Count > 0;
        }

        public string getCompanyId(string sCompanyId)
        {
            Hashtable hst = new Hashtable();
            hst.Add("sCompanyId", sCompanyId);
            // Looks up by the sign-in code; an unknown code gives an empty string.
            return GetValue("GetCompanyId", hst);
        }

        public string getUserId(string sCompanyId, string sLoginId)
        {
            Hashtable hst = new Hashtable();
            hst.Add("sCompanyId", sCompanyId);
            hst.Add("sLoginId", sLoginId);
            // Logins are checked for duplicates per company (see clsFrmNewUser.CheckAvailability),
            // so the company code is sent with the login.
            return GetValue("GetUserId", hst);
        }

        public bool CheckValidUserforLogin(string sCompanyId, string sLoginId, string sPassword)
        {
            Hashtable hst = new Hashtable();
            hst.Add("sCompanyId", sCompanyId);
            hst.Add("sLoginId", sLoginId);
            hst.Add("sPassword", sPassword);
            // Valid when the procedure returns any row for the three values; the password is
            // passed exactly as given.
            return GetTable("CheckValidUser", hst).Rows.Count > 0;
        }

        public string getCompanyName(string uCompID)
        {
            Hashtable hst = new Hashtable();
            hst.Add("uCompID", uCompID);
            return GetValue("GetCompanyName", hst);
        }

        /// <summary>The name of a user of the company.</summary>
        public string getUser(string uCompID, string nUserId)
        {
            Hashtable hst = new Hashtable();
            hst.Add("uCompID", uCompID);
            hst.Add("nUserId", nUserId);
            return GetValue("GetUser", hst);
        }

        /// <summary>Rows of uCompID, sCompanyName: every company.</summary>
        public DataTable getCompanyList()
        {
            // Not filtered by company or status, so every registered company is listed.
            return objMain.GetDataTable("SELECT uCompID, sCompanyName FROM tblCompany ORDER BY sCompanyName", CommandType.Text, null);
        }

        /// <summary>Creates the company and its first login.</summary>
        public void Save(clsCPfrmSignUp Prop)
        {
            Hashtable hst = new Hashtable();
            hst.Add("sCompanyId", Prop.sCompanyId);
            hst.Add("sCompanyName", Prop.sCompanyName);
            hst.Add("sUserFirstName", Prop.sUserFirstName);
            hst.Add("sUserLastName", Prop.sUserLastName);
            hst.Add("sPhone", Prop.sPhone);
            hst.Add("sMobile", Prop.sMobile);
            hst.Add("sEmail", Prop.sEmail);
            hst.Add("sOfficeNo", Prop.sOfficeNo);
            hst.Add("sBuildingName", Prop.sBuildingName);
            hst.Add("sBuildingNo", Prop.sBuildingNo);
            hst.Add("sArea", Prop.sArea);
            hst.Add("nCityID", Prop.nCityID);
            hst.Add("nStateID", Prop.nStateID);
            hst.Add("nCountryID", Prop.nCountryID);
            hst.Add("sPIN", Prop.sPIN);
            hst.Add("sLoginId", Prop.sLoginId);
            hst.Add("sPassword", Prop.sPassword);
            hst.Add("nScrQestionId", Prop.nScrQestionId);
            hst.Add("sScrAnswer", Prop.sScrAnswer);
            hst.Add("FID", Prop.FID);
            hst.Add("CompanyType", Prop.CompanyType);
            hst.Add("MID", Prop.MID);
            hst.Add("Action", "Save");
            // The company and its first login are created by this single procedure call, and
            // nothing is read back.
            objMain.ExecuteNonQuery("spSignUp", CommandType.StoredProcedure, hst);
        }
    }
}

using System.Collections;
using System.Data;

/// <summary>The login history of the users (spLoginHistory): logins, logouts and the last page.</summary>
public class clsLoginHistory
{
    clsDBOperation objMain = new clsDBOperation();

    public clsLoginHistory()
    {
    }

    private Hashtable Parameters(string sAction, string nUserID, string sIPAddress)
    {
        Hashtable hst = new Hashtable();
        hst.Add("Action", sAction);
        hst.Add("nUserID", nUserID);
        hst.Add("sIPAddress", sIPAddress);
        return hst;
    }

    private DataTable Run(string sAction, string nUserID, string sIPAddress)
    {
        return objMain.GetDataTable("spLoginHistory", CommandType.StoredProcedure, Parameters(sAction, nUserID, sIPAddress));
    }

    /// <summary>Records a login and returns the id of its history row.</summary>
    public string setLogin(string nUserID, string sIPAddress)
    {
        return Run("Login", nUserID, sIPAddress).Rows[0][0].ToString();
    }

    public void setLogout(string nUserID, string sIPAddress)
    {
        objMain.ExecuteNonQuery("spLoginHistory", CommandType.StoredProcedure, Parameters("Logout", nUserID, sIPAddress));
    }

    /// <summary>Records the page the user is on, in the given login or else the user's open one.</summary>
    public void setLastPageName(string sLastPageName, string nUserID, string sIPAddress, string nLoginHistoryId)
    {
        Hashtable hst = Parameters("SetLastPage", nUserID, sIPAddress);
        hst.Add("sLastPageName", sLastPageName);
        hst.Add("nLoginHistoryId", nLoginHistoryId);
        objMain.ExecuteNonQuery("spLoginHistory", CommandType.StoredProcedure, hst);
    }

    public void setLastPageName(string sLastPageName, string nUserID, string sIPAddress)
    {
        setLastPageName(sLastPageName, nUserID, sIPAddress, null);
    }

    /// <summary>True while the user has a login that was not logged out.</summary>
    public bool CheckUserAlreadyLogin(string nUserID)
    {
        return Run("CheckAlreadyLogin", nUserID, "").Rows.Count > 0;
    }

    /// <summary>The logins of every company's users, latest first.</summary>
    public DataTable getLoginDetail()
    {
        return objMain.GetDataSet("SELECT c.sCompanyName, u.sLoginId, h.sIPAddress, h.dLoginTime, h.dLogoutTime, h.sLastPageName"
            + " FROM tblLoginHistory h JOIN tblUser u ON u.nUserId = h.nUserID JOIN tblCompany c ON c.uCompID = u.uCompID"
            + " ORDER BY h.dLoginTime DESC").Tables[0];
    }
}

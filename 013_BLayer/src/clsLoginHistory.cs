using System.Collections;
using System.Data;

/// <summary>The login history of the users (spLoginHistory): logins, logouts and the last page.</summary>
public class clsLoginHistory
{
    clsDBOperation objMain = new clsDBOperation();

    public clsLoginHistory()
    {
    }

    private DataTable Run(string sAction, string nUserID, string sIPAddress)
    {
        Hashtable hst = new Hashtable();
        hst.Add("Action", sAction);
        hst.Add("nUserID", nUserID);
        hst.Add("sIPAddress", sIPAddress);
        return objMain.GetDataTable("spLoginHistory", CommandType.StoredProcedure, hst);
    }

    /// <summary>Records a login and returns the id of its history row.</summary>
    public string setLogin(string nUserID, string sIPAddress)
    {
        return Run("Login", nUserID, sIPAddress).Rows[0][0].ToString();
    }

    public void setLogout(string nUserID, string sIPAddress)
    {
        Run("Logout", nUserID, sIPAddress);
    }

    /// <summary>True while the user has a login that was not logged out.</summary>
    public bool CheckUserAlreadyLogin(string nUserID)
    {
        return Run("CheckAlreadyLogin", nUserID, "").Rows.Count > 0;
    }
}

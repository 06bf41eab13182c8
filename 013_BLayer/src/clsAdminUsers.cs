/*
 * Manages which admin menus a user may open and decides whether a user may open a given admin
 * page. The rights rows go through a LINQ data context, and the check goes through a stored
 * procedure via clsDBOperation. Replacing a user's rights means calling
 * DeleteAdminMenuRightsForUser and then InsertAdminMenuRightsForUser.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DbLayer;
using System.Linq;


/// <summary>
/// Summary description for clsAdminUsers
/// </summary>
public class clsAdminUsers
{
   
    /// <summary>
    /// Parameter table reused by CheckPermission. It is cleared before each use because
    /// Hashtable.Add throws on a key that is already present.
    /// </summary>
    Hashtable hst = new Hashtable();    
    clsDBOperation objMain = new clsDBOperation();
   

  

     DataClasses1DataContext DCDC=new DataClasses1DataContext();


    public clsAdminUsers()
    {

    }




    #region Update Admin Menu Rights For User

    /// <summary>
    /// Removes every menu-right row for the user in one SubmitChanges. The id string must parse as
    /// an integer, or Convert.ToInt32 throws.
    /// </summary>
    public void DeleteAdminMenuRightsForUser(string sInsertUserID)
    {
      
        var result = from tbl in DCDC.tblAdminMenuClients where tbl.nUserID == Convert.ToInt32(sInsertUserID.ToString()) select tbl;
       
        DCDC.tblAdminMenuClients.DeleteAllOnSubmit(result);
      
        DCDC.SubmitChanges();

        
    }
    public void InsertAdminMenuRightsForUser(string sInsertUserID, string[] MenuId)
    {
              
        for (int i = 0; i < MenuId.Length; i++)
        {
          
            tblAdminMenuClient objMenueClient = new tblAdminMenuClient();
            objMenueClient.nMenuId = Convert.ToInt32(MenuId[i].ToString());
            objMenueClient.nUserID = Convert.ToInt32(sInsertUserID.ToString());           
            DCDC.tblAdminMenuClients.InsertOnSubmit(objMenueClient);
            // Submitting inside the loop saves each row on its own, so a failure part way through
            // keeps the rows already inserted.
            DCDC.SubmitChanges();


        }
    }

    #endregion

    #region Check Permission

    
    public bool CheckPermission(string Url,string sLoginUserID)
    {
        
        // User id "1" and the error page skip the database lookup and are always allowed.
        if (sLoginUserID == "1")
        {
            return true;
        }

        if (Url.ToLower() == "~/admin/errormsg.aspx")
        {
            return true;
        }
       
        hst.Clear();
        hst.Add("Action", "CheckPermission");
        hst.Add("sUrlPath", Url);
        hst.Add("nUserID", sLoginUserID);
        DataSet ds = objMain.GetDataSet("spAdminLogin", CommandType.StoredProcedure, hst);
        if (ds != null)
        {
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The first row's IsCheck decides. A null result, no tables or no rows all
                    // fall through to false.
                    return Convert.ToBoolean(ds.Tables[0].Rows[0]["IsCheck"]);
                }
            }
        }


        return false;
    }
    #endregion


    #region Password Encryption


    public static string PasswordEncrypt(string sPassword)
    {
        // Produces the MD5 digest as a hexadecimal string, so the same password always maps to the
        // same value and can be compared with a stored hash.
        return FormsAuthentication.HashPasswordForStoringInConfigFile(sPassword, "MD5");

    }

    #endregion

    #region Other Functions

    public static string getLogoutURl()
    {
        string sLogoutUrl;
       
        sLogoutUrl = "~/default.aspx";

        return sLogoutUrl;

    }

    #endregion
}

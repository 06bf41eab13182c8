/*
 * Holds the fixed build version and product name, compares them with the version stored in the
 * database and with a version list fetched from a configured address, and turns a registration
 * value into licence details. The five GetReg methods share one decoding step. Outside SaaS mode,
 * the letter at index 10 of a 13-character key picks the edition. In SaaS mode, the caller's
 * product string is used and the counts come from a pipe-separated value. The company-type helpers
 * read the web session, so they need a live request.
 */
using System;
using System.Data;

using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Threading;
using System.Globalization;
using DbLayer;
using System.Linq;

/// <summary>
/// Summary description for clsVersion
/// </summary>
public class clsVersion
{
    #region [ VersionName ]

	/// <summary>
	/// Gets the Version Name
	/// </summary>
	/// <returns>Version Name</returns>
	public static string GetVersionName()
	{
         // Compared case-insensitively with the online VERSION in CheckOnlineVersion and written
         // to the version table by UpdateVersionTable, so changing it here changes both.
         return "2.8.4";
	}

	#endregion

    #region Get ProductName
    public static string GetProductName()
    {
        // CheckOnlineVersion matches this against the PRODUCTNAME column ignoring case, so only
        // its letters matter, not their case.
        return "EXBACE";
    }
    #endregion

    #region[IsSAAS]


    public static bool IsSAAS()
    {

        // Every GetReg method checks this first. With false, the RegProduct argument is replaced
        // by the edition letter taken from the key, so the SaaS cases in their switches are
        // reached only when this returns true.
        return false;
    }

    #endregion

    #region[SAAStype]


    public static string SAAStype()
    {
        // Reads the SaaSType app setting. If the key is missing, the indexer gives null and
        // ToString throws, so the key must exist whenever the SaaS professional edition name is
        // looked up.
        return System.Configuration.ConfigurationManager.AppSettings["SaaSType"].ToString();
    }

    #endregion


    #region Update Version Table

    /// <summary>
    /// Runs on this instance's own data context, so callers must create a clsVersion rather than
    /// call it statically.
    /// </summary>
    public void UpdateVersionTable()
    {
        string sVersion = GetVersionName();
        // Any failure is swallowed. If the truncate succeeds and the insert fails, the table stays
        // empty and GetDBVersion then returns an empty string.
        try
        {
            // Emptying the table first leaves exactly one row after the insert, which GetDBVersion
            // needs because SingleOrDefault throws when several rows exist. The {0} placeholder is
            // sent to the database as a parameter by the data context, not pasted into the SQL
            // text.
            DCDC.ExecuteCommand("TRUNCATE TABLE tblVersion");
            DCDC.ExecuteCommand("INSERT INTO  tblVersion(Version) VALUES({0})", sVersion);
           
        }
        catch
        {
        }
      
        
    }
    #endregion

    #region ToTitleCase

    /// <summary>
    /// Uses the current thread's culture, so results can differ between cultures. For example, "net
    /// profit" becomes "Net Profit", while a word written wholly in capitals is left as it is by
    /// TextInfo.ToTitleCase.
    /// </summary>
    public static string ToTitleCase(string mText)
    {
        string sTemp = "";
        try
        {
            CultureInfo mCultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
            TextInfo mTextInfo = mCultureInfo.TextInfo;
            sTemp = mTextInfo.ToTitleCase(mText);

        }
        catch
        {
            // If conversion throws, for instance on null input, the input is returned unchanged,
            // so null comes back as null.
            sTemp = mText;
        }
        return sTemp;
    }

    #endregion



    #region [ RegisterVersion ]

	/// <summary>
	/// Gets the Register Version
	/// </summary>
	/// <returns>Register Version</returns>
	public static string GetRegisterVersion(string RegProduct, string RegValue)
	{
        // Without SaaS, a 13-character RegValue supplies the edition letter from index 10. Any
        // other length blanks RegProduct, which then falls to the default case. For example, in
        // "abcdef0025D03" index 10 is "D". A null RegValue throws here.
        if (clsVersion.IsSAAS() == false)
        {
            if (RegValue.Length == 13)
            {
                RegProduct = RegValue.Substring(10, 1);               
            }
            else
            {
                RegProduct = "";
            }
        }
        switch (RegProduct)
        {
            case "A":
                return "Zen Plus eXBace Professional 5";

            case "B":
                // Chooses between two product names by the session company type.
                // GetCompTypeSession needs HttpContext.Current, so this case fails outside a web
                // request.
                if (GetCompTypeSession().ToLower() == "galnelio")
                    return "Zen Plus eXBace Professional 10";
                else
                    return "EVROTEC-XBRL Professional 10";

            case "C":
                return "eXBace Professional 15";

            case "D":
                return "eXBace Professional Unlimited";

            case "E":
                return "eXBace Corporate 10";

            case "F":
                return "eXBace Corporate Unlimited";

            case "SAASProfessional":
                // Compares the configured SaaS type ignoring case. Any value other than the
                // alternate type gives the default product name.
                if (clsVersion.SAAStype().ToLower() == "evrotec")
                    return "Professional EVROTEC-XBRL";
                else
                    return "Professional eXBace";
               
            case "SAASCorporate":
                return "Corporate eXBace";

            // Keys of the wrong length and unknown letters both end here.
            default:
                return "Unregister";

        }
	}

	#endregion

    #region GetRegTotalReturns
    /// <summary>
    /// Returns how many returns the licence allows. Editions A, B, C and E have fixed counts, while
    /// D and F read a four-digit count at indexes 6 to 9, so "abcdef0025D03" yields 25.
    /// </summary>
    public static Int16 GetRegTotalReturns(string RegProduct, string RegValue)
    {
        if (clsVersion.IsSAAS() == false)
        {
            if (RegValue.Length == 13) 
            {
                RegProduct = RegValue.Substring(10, 1);               
            }
            else
            {
                RegProduct = "";
            }
        }
        switch (RegProduct)
        {
            case "A":
                return 5;

            case "B":
                return 10;

            case "C":
                return 15;

            case "D":
                // Throws if those four characters are not digits. Four digits always fit in Int16,
                // and the exception is not caught here.
                return Convert.ToInt16(RegValue.Substring(6, 4)); ;

            case "E":
                return 10;

            case "F":
                return Convert.ToInt16(RegValue.Substring(6, 4)); ; 

            // SaaS values are pipe-separated with the return count first, so "12|3" gives 12. A
            // first field that is not a number throws.
            case "SAASProfessional":
                string[] iSubSAAS = null;
                iSubSAAS = RegValue.Split('|');              
                return Convert.ToInt16(iSubSAAS[0].ToString());                

            case "SAASCorporate":
                string[] iSAAS = null;
                iSAAS = RegValue.Split('|');               
                return Convert.ToInt16(iSAAS[0].ToString());               

            default:         
                    return 0;           

        }
     }
    #endregion

    #region GetRegSubUsers
    /// <summary>
    /// Returns the licensed number of sub-users. A and B allow none, and the other key editions
    /// read the two characters at indexes 11 and 12, where "00" is replaced by a minimum for that
    /// edition.
    /// </summary>
    public static Int16 GetRegSubUsers(string RegProduct, string RegValue)
    {
        Int16 iSubUsers = 0;

        if (clsVersion.IsSAAS() == false)
        {
            if (RegValue.Length == 13)
            {
                RegProduct = RegValue.Substring(10, 1); 
            }
            else
            {            
                RegProduct = "";
            }
        }
        switch (RegProduct)
        {
            case "A":
                return 0;

            case "B":
                return 0;

            case "C":
                // For C and E a zero becomes 1, so "abcdef0010C00" gives 1 and "abcdef0010C05"
                // gives 5.
                iSubUsers  = Convert.ToInt16(RegValue.Substring(11, 2));
                if (iSubUsers == 0) 
                {
                    iSubUsers = 1;
                }
                return iSubUsers;

            case "D":              
                iSubUsers = Convert.ToInt16(RegValue.Substring(11, 2));
                if (iSubUsers == 0)
                {
                    // For D and F a zero becomes 4, so "abcdef0025D00" gives 4 while
                    // "abcdef0025D03" gives 3.
                    iSubUsers = 4;
                }
                return iSubUsers;

            case "E":
                iSubUsers = Convert.ToInt16(RegValue.Substring(11, 2));
                if (iSubUsers == 0)
                {
                    iSubUsers = 1;
                }
                return iSubUsers;

            case "F":               
                iSubUsers = Convert.ToInt16(RegValue.Substring(11, 2));
                if (iSubUsers == 0)
                {
                    iSubUsers = 4;
                }
                return iSubUsers;     

            case "SAASProfessional":
                string[] iSubSAAS = null;
                iSubSAAS = RegValue.Split('|');
                // The second pipe-separated field is the sub-user count, so "12|3" gives 3. A
                // value with no pipe has no second field and throws IndexOutOfRangeException.
                return Convert.ToInt16(iSubSAAS[1].ToString());

            case "SAASCorporate":
                string[] iSAAS = null;
                iSAAS = RegValue.Split('|');
                return Convert.ToInt16(iSAAS[1].ToString());         


            default:
                return 0;

        }
    }
    #endregion

    #region [ Get URM]

    /// <summary>
    /// Gets the URM
    /// </summary>
    /// <returns>True/False</returns>
    public static bool GetRegURM(string RegProduct, string RegValue)
    {
        if (clsVersion.IsSAAS() == false)
        {
            if (RegValue.Length == 13)
            {
                RegProduct = RegValue.Substring(10, 1);
            }
            else
            {
                RegProduct = "";
            }
        }
        // Only editions E and F and the SaaS corporate edition enable this feature. Every other
        // value, including an unrecognised key, gives false.
        switch (RegProduct)
        {
            case "A":
                return false;

            case "B":
                return false;

            case "C":
                return false;

            case "D":
                return false;

            case "E":
                return true;

            case "F":
                return true;

            case "SAASProfessional":
                return false;

            case "SAASCorporate":
                return true;             

            default:
                return false;

        }
    }

    #endregion

    #region [ Get EMail]

    /// <summary>
    /// Gets the EMail
    /// </summary>
    /// <returns>True/False</returns>
    public static bool GetRegEMail(string RegProduct, string RegValue)
    {
        if (clsVersion.IsSAAS() == false)
        {
            if (RegValue.Length == 13)
            {
                RegProduct = RegValue.Substring(10, 1);
            }
            else
            {
                RegProduct = "";
            }
        }
        // Uses the same edition set as GetRegURM: true for E, F and SaaS corporate, and false
        // otherwise.
        switch (RegProduct)
        {
            case "A":
                return false;

            case "B":
                return false;

            case "C":
                return false;

            case "D":
                return false;

            case "E":
                return true;

            case "F":
                return true;

            case "SAASProfessional":
                return false;

            case "SAASCorporate":
                return true;


            default:
                return false;

        }
    }

    #endregion

    #region [ Get Branding]

    /// <summary>
    /// Gets the Branding
    /// </summary>
    /// <returns>True/False</returns>
    public static bool GetRegBranding(string RegProduct, string RegValue)
    {
        if (clsVersion.IsSAAS() == false)
        {
            if (RegValue.Length == 13)
            {
                RegProduct = RegValue.Substring(10, 1);
            }
            else
            {
                RegProduct = "";
            }
        }
        // Branding is enabled for C, D, E and F. It is disabled for both SaaS editions and for
        // unrecognised keys.
        switch (RegProduct)
        {
            case "A":
                return false;

            case "B":
                return false;

            case "C":
                return true;

            case "D":
                return true;

            case "E":
                return true;

            case "F":
                return true;

            case "SAASProfessional":
                return false;

            case "SAASCorporate":
                return false;          
          
            default:
                return false;

        }
    }

    #endregion

    #region GetDBVersion

    /// <summary>
    /// Get the database version
    /// </summary>
    /// <returns>database version</returns>

    public static string GetDBVersion()
    {
        // Opens its own data context because the method is static. An empty table makes result
        // null and the dereference throws, and more than one row makes SingleOrDefault throw. Both
        // are caught and give an empty string, as does a database error.
        try
        {
        DataClasses1DataContext DCDC1 = new DataClasses1DataContext();

        var result = DCDC1.tblVersions.SingleOrDefault();
        return result.Version;

        }

        catch (Exception)
        {
            return "";
        }
    }

    #endregion


    #region CheckOnlineVersion
    /// <summary>
    /// Returns the online version in lower case when it differs from GetVersionName, otherwise an
    /// empty string. The test is plain string inequality, so an older online version is returned
    /// too. Local "2.8.4" with online "2.9.0" gives "2.9.0", and with online "2.8.4" gives "".
    /// </summary>
    public static string CheckOnlineVersion()
    {
        try
        {
            DataSet dsUpdateVersion = new DataSet();
            string servicesUri = System.Configuration.ConfigurationManager.AppSettings["UpdateVersionUrl"];

            System.Net.HttpWebRequest wrqRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(servicesUri);
            // A missing UpdateVersionUrl setting, an unreachable address or an error status makes
            // these calls throw, and the catch turns that into an empty string.
            System.Net.HttpWebResponse wrpResponse = (System.Net.HttpWebResponse)wrqRequest.GetResponse();
            System.IO.StreamReader srReader = new System.IO.StreamReader(wrpResponse.GetResponseStream());
            string output = srReader.ReadToEnd();
            wrpResponse.Close();

            System.Xml.XmlTextReader xmlread = new System.Xml.XmlTextReader(new System.IO.StringReader(output));
            // Ignoring the DTD and clearing the resolver stops the parser from processing document
            // type declarations or loading external resources named in the response.
            xmlread.DtdProcessing = System.Xml.DtdProcessing.Ignore;
            xmlread.XmlResolver = null;
            dsUpdateVersion.ReadXml(xmlread);

            string sOnline = "";
            if (dsUpdateVersion != null)
            {
                // Only the first table is searched, and a response that yields no tables throws on
                // Tables[0] and ends in the catch. Without a PRODUCTNAME column nothing matches,
                // so the result stays empty.
                if (dsUpdateVersion.Tables[0].Rows.Count > 0)
                {
                    if (dsUpdateVersion.Tables[0].Columns.IndexOf("PRODUCTNAME") != -1)
                    {
                        foreach (DataRow dr in dsUpdateVersion.Tables[0].Rows)
                        {
                            // The first row whose product name matches ignoring case wins, and the
                            // break skips any later duplicates.
                            if (dr["PRODUCTNAME"].ToString().ToLower() == clsVersion.GetProductName().ToLower())
                            {
                                sOnline = dr["VERSION"].ToString();
                                break;
                            }
                        }
                    }
                }
            }

            if (sOnline != "")
            {
                if (clsVersion.GetVersionName().ToLower() != sOnline.ToLower())
                {
                    return sOnline.ToLower();
                }
            }
        }
        catch
        {
            return "";
        }
        return "";
    }

    #endregion

    #region [ Update Web Config ]

    /// <summary>
    /// Adds the web service key to the site's root web.config only when it isn't already there,
    /// then saves the file. Opening the configuration happens outside the try, so a failure there
    /// reaches the caller, while errors when reading or saving are ignored.
    /// </summary>
    public static void UpdateWebConfig()
    {
        System.Configuration.Configuration rootWebConfig = System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration("~");
        bool chekKey = false;
        try
        {
            
            System.Configuration.AppSettingsSection appSettings =
                                   (System.Configuration.AppSettingsSection)rootWebConfig.GetSection("appSettings");
            if (appSettings != null)
            {
                foreach (string key in appSettings.Settings.AllKeys)
                {
                    if (key == "CDKey.CDKWebService")
                    {
                        chekKey = true;
                    }
                }
                // The extra null test repeats the outer one. The check that matters is chekKey,
                // which prevents a second Add of the same key.
                if (appSettings != null && !chekKey)
                {
                    appSettings.Settings.Add("CDKey.CDKWebService", "http://licensing.example/CDKWebService.asmx");
                    rootWebConfig.Save();
                }
            }
        }
        catch (Exception)
        {
        }
    }

    #endregion


    #region Assign Value  Session Comp Type

    public static string GetCompTypeSession()
    {

        // Reads the session on each call, so HttpContext.Current and its Session must exist. A
        // missing value, or anything other than the alternate type compared ignoring case, gives
        // the default type in upper case.
        if (System.Web.HttpContext.Current.Session["CompType"] == null)
        {
            return "GALNELIO";
        }
        else
        {
            if (System.Web.HttpContext.Current.Session["CompType"].ToString().ToLower() == "evrotec")
            {
                return "EVROTEC";
            }
        }
        return "GALNELIO";
    }
    #endregion

    #region Assign Value to Comp Type Name

    //FOR UI 
    public static string GetCompTypeName(string sCompType)
    {
        // A null sCompType throws. Any value other than the alternate type, ignoring case, maps to
        // the default display name.
        if (sCompType.ToLower() == "evrotec")
        {
            return "EVROTEC-XBRL";
        }
        else
        {
            return "eXBace";
        }
    }
    #endregion

    #region DataBaseUpgration

    public static string GetDefaultFinYear()
    {
        // Used by clsLastInformation.GenerateDefaultSession when a login has no saved financial
        // year.
        return "2011-2012";
    }

    #endregion GetDefaultFinYear

    /// <summary>
    /// Per-instance data context, used only by UpdateVersionTable. The static methods open their
    /// own or use none.
    /// </summary>
    DataClasses1DataContext DCDC = new DataClasses1DataContext();

    public clsVersion()
    {

    }
}

#region MyExtension
namespace ExtensionMethods
{ 
  public static class MyExtensions
    {
        /// <summary>
        /// Returns the integer it is called on unchanged, and nothing is counted.
        /// </summary>
        public static int WordCount(this int str)
        {       
            return str;

        }
     }
}
#endregion

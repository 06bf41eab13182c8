/*
 * Runs the login page: on a first visit it picks the welcome page and logo by company type, makes
 * sure the database matches the application version (creating or rebuilding it with a SQL script
 * when needed), checks the registration key, and offers an update window. The login itself arrives
 * as a client callback rather than a postback. ASP.NET calls RaiseCallbackEvent first, which
 * parses the argument, validates the user and builds the session through createsession. It then
 * calls GetCallbackResult, which returns the passValue field set by that first call.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.IO;
using System.Data.SqlClient;
using System.Data;
using System.Web.Configuration;
using KDKWIN;

public partial class Login : System.Web.UI.Page, IRequiresSessionState, ICallbackEventHandler
{

    #region  *** HOUSE KEEPING HELPERS ***

    /// <summary>
    /// Used by CreateDataBase to read the server name and password and to set the version flag.
    /// </summary>
    private DbLayer.DataClasses1DataContext DCDC = new DbLayer.DataClasses1DataContext();

    clsDBOperation objMain = new clsDBOperation();

    private BLayer.clsFrmSignUp frmSignUp = new BLayer.clsFrmSignUp();
    /// <summary>
    /// Holds the callback reply: "Invalid Arguments", "true", "already" or "invalid". It stays ""
    /// when the action matches no case, since each request gets a new page instance.
    /// </summary>
    private string passValue = "";
    private string sDatabaseVersion = "";
    private string sCompType = "";


    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }


    protected new System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }

    

    #endregion

    ///<summary>
    ///Event To Handle Page_Load event
    ///</summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Registering a callback reference makes the page emit the client callback script; the
        // returned JavaScript string is not used here.
        Page.ClientScript.GetCallbackEventReference(this, "arg", "showResult", "");
        sCompType = clsVersion.GetCompTypeSession();
        // Until Session["IsWelcome"] exists, a KDK user is sent to Welcome.aspx first.
        if (sCompType == "KDK")
        {
            if (Session["IsWelcome"] == null)
            {
                try
                {
                    // With one argument, Response.Redirect ends the request by raising
                    // ThreadAbortException. The catch below can set the image, but the runtime
                    // raises the exception again after it.
                    Response.Redirect("Welcome.aspx");
                    return;
                }
                catch (Exception ex)
                {
                    compType.ImageUrl = "images/eXB_giff.gif";
                }
            }
            else
                compType.ImageUrl = "images/eXB_giff.gif";
        }
        else
        {
            // Non-KDK types set their logo before the welcome check and use a different welcome
            // page.
            compType.ImageUrl = "images/ICAIeXB_giff.gif";
            if (Session["IsWelcome"] == null)
            {
                Response.Redirect("EVROTECWelcome.aspx");
                return;
            }
        }

        BLayer.clsFrmSignUp objBLClass = new BLayer.clsFrmSignUp();


        // Version, registration and update checks run only on the first GET, not on postbacks.
        if (!IsPostBack)
        {
            sDatabaseVersion = clsVersion.GetDBVersion();

            // An empty or mismatched stored version rebuilds the database. If CreateDataBase fails
            // it has already shown the error, so loading stops here.
            if (sDatabaseVersion == "" || sDatabaseVersion != clsVersion.GetVersionName())
            {
                if (!CreateDataBase())
                {
                    return;
                }
                clsVersion objVerison = new clsVersion();
                objVerison.UpdateVersionTable();
            }

            // Read again because UpdateVersionTable may have changed it.
            sDatabaseVersion = clsVersion.GetDBVersion();

            try
            {
                // Cleanup errors are ignored so they cannot block the login page.
                objMain.DeleteOneDayBeforeFiles();
            }
            catch
            {
            }

            if (!objBLClass.CheckAvailability(sCompType))
            {
                Response.Redirect("UserInfo.aspx");
                return;
            }

            // Cached once per session; it must be a GUID string, because the next lines parse it
            // with new Guid, which throws otherwise.
            if (Session["CompID32"] == null)
                Session["CompID32"] = objBLClass.getCompanyId(sCompType);

            Hashtable htReg = new Hashtable();
            htReg.Clear();
            htReg.Add("Action", "Get");
            htReg.Add("uCompID", new Guid(Session["CompID32"].ToString()));
            htReg.Add("sItemName", "RegKey");
            DataSet dsKey = objMain.GetDataSet("spContactDetails", CommandType.StoredProcedure, htReg);
            if (dsKey.Tables[0].Rows.Count > 0)
            {
                ClsInfo objClsInfo = new ClsInfo();
                string sSystemID = objClsInfo.GetSystemID();
                string sProduct = clsVersion.GetProductName();
                string sRegKey = dsKey.Tables[0].Rows[0]["sItemValue"].ToString();
                // CheckKey returns a '|'-separated string whose first field is "TRUE" (any case)
                // for a valid key; fields 1 to 4 are read below.
                string sGetKey = objClsInfo.CheckKey(sRegKey, sSystemID, ref sProduct);
                string[] sProVal = sGetKey.Split('|');

                if (sProVal[0].ToUpper() != "TRUE")
                {
                    // The first failed check redirects to registration; later visits in the same
                    // session stay on the login page and relabel the link instead.
                    if (Session["IsReg"] == null)
                    {
                        Session["IsReg"] = false;
                        Response.Redirect("Registration.aspx");
                        return;
                    }
                    else
                    {
                        Session["IsReg"] = false;
                        Session["RegProduct"] = "";
                        Session["RegValue"] = "";
                        Registration.Text = "Product Registration";
                    }

                }
                else
                {
                    Session["IsReg"] = true;
                    Session["RegYear"] = sProVal[1].ToString();
                    Session["RegProduct"] = sProVal[2].ToString();
                    // A one-character fifth field is padded: fields "AB" and "7" give "AB07",
                    // while "AB" and "12" give "AB12".
                    if (sProVal[4].ToString().Length == 1)
                    {
                        Session["RegValue"] = sProVal[3].ToString() + "0" + sProVal[4].ToString();
                    }
                    else
                    {
                        Session["RegValue"] = sProVal[3].ToString() + sProVal[4].ToString();
                    }
                    Registration.Text = "Product Migration";

                }
            }
            else
            {
                // With no stored RegKey row, the first visit goes to registration and later visits
                // only show the link.
                if (Session["IsReg"] == null)
                {
                    Session["IsReg"] = false;
                    Session["RegProduct"] = "";
                    Session["RegValue"] = "";
                    Response.Redirect("Registration.aspx");
                    return;
                }
                else
                {
                    Registration.Text = "Product Registration";
                }

            }
            
            string sVerNo = clsVersion.GetVersionName();
            // Only version names that do not have exactly four dot-separated parts ask for an
            // online update; a non-empty answer opens UpdateVersion.aspx in a new window.
            if (sVerNo.Split('.').Length != 4)
            {
                string sChkTerminal = clsVersion.CheckOnlineVersion();
                if (sChkTerminal != "")
                {
                    Response.Write("<script>window.open('UpdateVersion.aspx','_blank');</script>");
                }
            }

            

        }

        txtLoginId.Focus();
    }

    /// <summary>
    /// Returns true when the database step finishes without an exception. lTrue is false when the
    /// SQL script must run and true when another request is already running it.
    /// </summary>
    private bool CreateDataBase()
    {
        bool lTrue = true;

        DataSet dataSet = new DataSet();
        string stSql = "select Name from sysdatabases where name = 'exbace'";
        string sPath = HttpContext.Current.Server.MapPath("~/exbace.sql");

        string servername = DCDC.Connection.DataSource;
        string connectionstring = DCDC.Connection.ConnectionString;

        string passwordStrings = "";

        bool lTrueDatabase = false;

        // Takes the first Password=value pair from the data context's connection string, compared
        // case-insensitively, to connect to Master as sa.
        string[] sConnects = connectionstring.Split(';');
        foreach (string sConn in sConnects)
        {
            string[] sPasswords = sConn.ToString().Split('=');
            if (sPasswords[0].ToString().ToUpper() == "PASSWORD")
            {
                passwordStrings = sPasswords[1].ToString();
                break;
            }
        }

        SqlConnectionStringBuilder csMaster = new SqlConnectionStringBuilder();
        csMaster.InitialCatalog = "Master";
        csMaster.DataSource = servername;
        csMaster.UserID = "sa";
        csMaster.Password = passwordStrings;

        SqlConnection myConnection = new SqlConnection(csMaster.ConnectionString);
        try
        {
            myConnection.Open();
            SqlDataAdapter dataAdapter = new SqlDataAdapter(stSql, myConnection);
            dataAdapter.Fill(dataSet);
            // No exbace database means it is created and the script must run. If it exists and the
            // version flag is not 1, the flag is set to 1 to mark a rebuild in progress, and the
            // script runs.
            if (dataSet.Tables[0].Rows.Count == 0)
            {
                //Create Database
                dataAdapter = new SqlDataAdapter("CREATE DATABASE exbace", myConnection);
                dataAdapter.Fill(dataSet);
                lTrue = false;
            }
            else if (!GetDatabaseProcess())
            {
                try
                {
                    DCDC.ExecuteCommand("UPDATE tblVersion SET Flag = 1 ");
                }
                catch { }
                lTrue = false;
            }
            else
            {
                lTrue = true;
            }

            // Used only for its FullName; nothing is run when the script file is absent.
            DirectoryInfo sDir = new DirectoryInfo(sPath);

            if (File.Exists(sDir.FullName))
            {
                if (!lTrue)
                {
                    //Run the .sql file against the server
                    string serverName = DCDC.Connection.DataSource;
                    // sqlcmd gets -S server, -U sa, -d MASTER, -I for quoted identifiers and -i
                    // for the quoted script path.
                    string cmdArguments = " -S " + serverName + " -U sa -d MASTER -I -i " + Convert.ToString('"') + sDir.FullName + Convert.ToString('"');
                    System.Diagnostics.Process sqlProcess = new System.Diagnostics.Process();
                    sqlProcess.StartInfo.FileName = "SQLCMD.exe";
                    sqlProcess.StartInfo.Arguments = cmdArguments;
                    // sqlcmd reads the password from SQLCMDPASSWORD, which keeps it off the command line.
                    sqlProcess.StartInfo.UseShellExecute = false;
                    sqlProcess.StartInfo.EnvironmentVariables["SQLCMDPASSWORD"] = passwordStrings;
                    sqlProcess.Start();

                    // Spins until sqlcmd exits, so the page waits for the script to finish.
                    do
                    {
                    } while (!sqlProcess.HasExited);
                    sqlProcess.Close();
                }
                else
                {
                    //Wait until the database process is updated
                    do
                    {
                    } while (GetDatabaseProcess());
                }
            }
            // Also reached when the script file does not exist.
            lTrueDatabase = true;
        }
        catch (Exception e)
        {
            // Shows the exception text; Page_Load then stops because false is returned.
            lblMessage.Visible = true;
            lblMessage.Text = e.Message;
            lTrueDatabase = false;
        }
        finally
        {
            myConnection.Close();
        }

        return lTrueDatabase;
    }

    /// <summary>
    /// True only when the single tblVersion row has Flag 1. No row (a null dereference), several
    /// rows, or any database error all return false.
    /// </summary>
    public bool GetDatabaseProcess()
    {
        try
        {
            DbLayer.DataClasses1DataContext DCDC = new DbLayer.DataClasses1DataContext();
            DbLayer.tblVersion objVersion = null;
            objVersion = DCDC.tblVersions.SingleOrDefault();
            return Convert.ToBoolean(objVersion.Flag.ToString() == "1" ? "TRUE" : "FALSE");
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Looks up the user and company ids, loads the default financial year, consolidation flag and
    /// client, creates the license session, and records a login history row; then it stores these
    /// values in Session. sUserId must parse as Int32 or Convert.ToInt32 throws.
    /// </summary>
    private void createsession(string companyID, string loginID, string password)
    {

        string sCompanyID, sUserId, sCurrFYear, sIsConsolidated;
        string sClientID = "";


        clsDBOperation objCls = new clsDBOperation();

        string _sLoginID = loginID;


        sUserId = frmSignUp.getUserId(companyID, loginID);

        sCompanyID = frmSignUp.getCompanyId(companyID);

        clsLoginHistory objLog = new clsLoginHistory();
        clsLastInformation objLInfo = new clsLastInformation();
        clsGeneralInfo objGen = new clsGeneralInfo();

        objLInfo.GenerateDefaultSession(Convert.ToInt32(sUserId), out sCurrFYear, out sIsConsolidated, out sClientID);
        objGen.GenerateLicenseSession(sCompanyID, sCurrFYear);

        string sLoginHistoryId = objLog.setLogin(sUserId, Request.UserHostAddress);

        Session["CompID"] = sCompanyID;
        Session["UserID"] = sUserId;
        Session["LoginID"] = _sLoginID;
        Session["FinYear"] = sCurrFYear;
        Session["IsConsolidated"] = sIsConsolidated;
        // An empty client id leaves any earlier ClientId in the session unchanged.
        if (!string.IsNullOrEmpty(sClientID))
        {
            Session["ClientId"] = sClientID;
        }

        Session["LoginHistoryId"] = sLoginHistoryId;

    }

    #region "ICallbackEventHandler Members"

    /// <summary>
    /// Expects "action├first├second": "login├A├B" splits into three parts, and any other part count
    /// is rejected. The action is compared in lowercase.
    /// </summary>
    public void RaiseCallbackEvent(string eventArgument)
    {
        string sParam = eventArgument;
        string[] sp = sParam.Split('├');
        if (sp.Length != 3)
        {
            passValue = "Invalid Arguments";
            return;
        }
        string sCompType = clsVersion.GetCompTypeSession();
        switch (sp[0].ToLower())
        {
            case "login":
                string sCompID = sp[1];
                string sLogin = sp[2];
                if (frmSignUp.CheckValidUserforLogin(sCompType, sCompID, sLogin))
                {
                    string sUserId = frmSignUp.getUserId(sCompType, sCompID);
                    clsLoginHistory objHis = new clsLoginHistory();

                    // A user who already has an active login gets "already", so the client can ask
                    // before forcing a new session.
                    if (!objHis.CheckUserAlreadyLogin(sUserId))
                    {
                        passValue = "true";
                        createsession(sCompType, sCompID, passValue);
                    }
                    else
                        passValue = "already";
                }
                else
                    passValue = "invalid";
                break;
            // Forced login: the user is validated again, earlier sessions are logged out through
            // spLoginHistory, and then a new session is created.
            case "already":
                string sCompID1 = sp[1];
                string sLogin1 = sp[2];
                string sUserId1 = "";

                if (!frmSignUp.CheckValidUserforLogin(sCompType, sCompID1, sLogin1))
                {
                    passValue = "invalid";
                    break;
                }

                sUserId1 = frmSignUp.getUserId(sCompType, sCompID1);

                Hashtable htLogin = new Hashtable();
                clsDBOperation ObjCls = new clsDBOperation();
                htLogin.Clear();
                htLogin.Add("Action", "LogoutUserWithUserId");
                htLogin.Add("nUserID", sUserId1);
                ObjCls.GetDataSet("spLoginHistory", CommandType.StoredProcedure, htLogin);

                passValue = "true";
                createsession(sCompType, sCompID1, passValue);

                break;
        }
    }

    /// <summary>
    /// Called by ASP.NET after RaiseCallbackEvent in the same request, so it returns that call's
    /// outcome.
    /// </summary>
    public string GetCallbackResult()
    {
        return passValue;
    }
    #endregion

}

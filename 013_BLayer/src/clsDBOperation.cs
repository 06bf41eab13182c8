/*
 * Runs SQL text and stored procedures through one private builder, GetCommand, which attaches
 * Hashtable parameters. Each GetDataSet, ExecuteNonQuery and ExecuteScalar overload opens its own
 * connection from the configured string and disposes it before returning. The list-binding helpers
 * reuse GetDataTable or GetDataSet. Separately, it prunes day-old files in the attachments folder,
 * scrapes company fields from a registry page, and streams a file download after logging it
 * through a stored procedure.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI.WebControls;

/// <summary>
/// Runs the program's SQL text and stored procedures on its database. Stored procedure
/// parameters come from a Hashtable: each key is a parameter name without its "@".
/// </summary>
public class clsDBOperation
{
    /// <summary>
    /// Read from configuration in each instance's field initializer; a missing entry makes
    /// construction throw.
    /// </summary>
    private string sConnectionString = ConfigurationManager.ConnectionStrings["exbaceConnectionString"].ConnectionString;

    public clsDBOperation()
    {
    }

    private SqlCommand GetCommand(SqlConnection con, string sCommandText, CommandType cmdType, Hashtable hstParameters)
    {
        SqlCommand cmd = new SqlCommand(sCommandText, con);
        cmd.CommandType = cmdType;
        // A timeout of 0 lets a command run without a time limit.
        cmd.CommandTimeout = 0;
        if (hstParameters != null)
        {
            foreach (DictionaryEntry entry in hstParameters)
            {
                // Keys get the "@" prefix here, so the key "Action" becomes parameter @Action;
                // null values are sent as DBNull.Value, that is SQL NULL.
                cmd.Parameters.AddWithValue("@" + entry.Key, entry.Value ?? DBNull.Value);
            }
        }
        return cmd;
    }

    public DataSet GetDataSet(string sCommandText, CommandType cmdType, Hashtable hstParameters, string sTableName)
    {
        DataSet ds = new DataSet();
        using (SqlConnection con = new SqlConnection(sConnectionString))
        {
            SqlDataAdapter da = new SqlDataAdapter(GetCommand(con, sCommandText, cmdType, hstParameters));
            // Fill opens and closes the connection itself; the first result set becomes a table
            // named sTableName and any further ones sTableName1, sTableName2 and so on.
            da.Fill(ds, sTableName);
        }
        return ds;
    }

    public DataSet GetDataSet(string sCommandText, CommandType cmdType, Hashtable hstParameters)
    {
        return GetDataSet(sCommandText, cmdType, hstParameters, "Table");
    }

    public DataSet GetDataSet(string sQuery)
    {
        return GetDataSet(sQuery, CommandType.Text, null);
    }

    public DataTable GetDataTable(string sCommandText, CommandType cmdType, Hashtable hstParameters)
    {
        // Only the first result set is returned; Tables[0] throws when the command returns no
        // result set at all.
        return GetDataSet(sCommandText, cmdType, hstParameters).Tables[0];
    }

    public int ExecuteNonQuery(string sCommandText, CommandType cmdType, Hashtable hstParameters)
    {
        using (SqlConnection con = new SqlConnection(sConnectionString))
        {
            con.Open();
            // The count is taken before the using block closes the connection.
            return GetCommand(con, sCommandText, cmdType, hstParameters).ExecuteNonQuery();
        }
    }

    public int ExecuteNonQuery(string sQuery)
    {
        return ExecuteNonQuery(sQuery, CommandType.Text, null);
    }

    public object ExecuteScalar(string sCommandText, CommandType cmdType, Hashtable hstParameters)
    {
        using (SqlConnection con = new SqlConnection(sConnectionString))
        {
            con.Open();
            // First column of the first row, or null when no row comes back.
            return GetCommand(con, sCommandText, cmdType, hstParameters).ExecuteScalar();
        }
    }

    public object ExecuteScalar(string sQuery)
    {
        return ExecuteScalar(sQuery, CommandType.Text, null);
    }

    public void FillDropDownList(ListControl ddl, string sCommandText, CommandType cmdType, Hashtable hstParameters, string sTextField, string sValueField)
    {
        // sTextField and sValueField must be column names of the first result table.
        ddl.DataSource = GetDataTable(sCommandText, cmdType, hstParameters);
        ddl.DataTextField = sTextField;
        ddl.DataValueField = sValueField;
        ddl.DataBind();
    }

    public void FillListBox(ListBox lst, string sQuery, string sTextField, string sValueField)
    {
        lst.DataSource = GetDataSet(sQuery).Tables[0];
        lst.DataTextField = sTextField;
        lst.DataValueField = sValueField;
        lst.DataBind();
    }

    /// <summary>Deletes the files left in ~/attachments (exports, backups) for more than a day.</summary>
    public void DeleteOneDayBeforeFiles()
    {
        // MapPath needs a live HttpContext, so this works only during a request.
        DirectoryInfo dir = new DirectoryInfo(HttpContext.Current.Server.MapPath("~/attachments"));
        if (!dir.Exists)
        {
            return;
        }
        foreach (FileInfo file in dir.GetFiles())
        {
            // Uses the server's local clock: at 10:00, a file last written at 09:59 the day before
            // is deleted.
            if (file.LastWriteTime < DateTime.Now.AddDays(-1))
            {
                file.Delete();
            }
        }
    }

    /// <summary>
    /// A company's master data from the company registry (setting RegistryUrl), read from its
    /// page for the CIN: name, address line 1, line 2, country, state, city, PIN and e-mail,
    /// joined by '|'. A CIN the registry does not know gives empty parts.
    /// </summary>
    public object GetDetailsOnline(string sCIN)
    {
        string[] sFields = { "Company Name", "Address Line I", "Address Line II", "Country", "State", "City", "Pin Code", "Email Id" };
        string[] sValues = new string[sFields.Length];
        string sPage = "";
        try
        {
            using (WebClient client = new WebClient())
            {
                // The CIN is trimmed, upper-cased and URL-encoded, so " u123 " requests
                // masterdata/U123.html under RegistryUrl.
                sPage = client.DownloadString(ConfigurationManager.AppSettings["RegistryUrl"] + "masterdata/" + HttpUtility.UrlEncode(sCIN.Trim().ToUpper()) + ".html");
            }
        }
        catch (WebException ex)
        {
            // Only a 404 is swallowed, leaving sPage empty so every field comes back empty; other
            // HTTP errors and failures without a response are rethrown.
            HttpWebResponse response = ex.Response as HttpWebResponse;
            if (response == null || response.StatusCode != HttpStatusCode.NotFound)
            {
                throw;
            }
        }
        for (int i = 0; i < sFields.Length; i++)
        {
            // Each label is matched case-insensitively in one cell followed by its value cell; no
            // match gives an empty group value and therefore an empty part.
            Match m = Regex.Match(sPage, "<td>\\s*" + sFields[i] + "\\s*</td>\\s*<td>([^<]*)</td>", RegexOptions.IgnoreCase);
            sValues[i] = HttpUtility.HtmlDecode(m.Groups[1].Value).Trim();
        }
        // Always eight parts, so an unknown CIN yields seven separators and nothing else.
        return string.Join("|", sValues);
    }

    /// <summary>Sends a file of the given folder to the browser as a download, and records the download.</summary>
    public void DownloadableProduct_Tracking(string sFolderPath, string sFileName)
    {
        // Session values may be null; GetCommand then sends them as NULL.
        Hashtable hst = new Hashtable();
        hst.Add("Action", "Insert");
        hst.Add("sFileName", sFileName);
        hst.Add("uCompID", HttpContext.Current.Session["CompID"]);
        hst.Add("nUserId", HttpContext.Current.Session["UserID"]);
        hst.Add("sIPAddress", HttpContext.Current.Request.UserHostAddress);
        // The download is recorded before any bytes of the file are sent.
        ExecuteNonQuery("spDownloadTracking", CommandType.StoredProcedure, hst);
        HttpResponse response = HttpContext.Current.Response;
        response.Clear();
        response.ContentType = "application/octet-stream";
        response.AddHeader("Content-Disposition", "attachment; filename=" + sFileName);
        response.TransmitFile(Path.Combine(sFolderPath, sFileName));
        // Response.End stops the rest of the request, so caller code after this call does not run.
        response.End();
    }
}

using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;

/// <summary>The site's database and its first company, as the tests set them up.</summary>
public static class Site
{
    public const string Password = "Secret#1";

    /// <summary>The site's own connection string, from its web.config.</summary>
    public static string ConnectionString(string database)
    {
        var config = new XmlDocument();
        config.Load(Path.Combine(SiteFixture.Root, "web", "web.config"));
        var builder = new SqlConnectionStringBuilder(config.SelectSingleNode("//connectionStrings/add").Attributes["connectionString"].Value);
        builder.InitialCatalog = database;
        return builder.ConnectionString;
    }

    public static DataTable Query(string sql, string database = "exbace")
    {
        var table = new DataTable();
        new SqlDataAdapter(sql, ConnectionString(database)).Fill(table);
        return table;
    }

    /// <summary>Drops the program's database, so that the next visit to Login.aspx creates it.</summary>
    public static void DropDatabase()
    {
        Query("DROP DATABASE IF EXISTS exbace", "master");
    }

    /// <summary>A browser past the welcome page, on the sign-in page.</summary>
    public static Browser Welcomed()
    {
        var browser = new Browser();
        browser.Get("EVROTECWelcome.aspx");
        browser.Get("Login.aspx");
        return browser;
    }

    /// <summary>Fills in UserInfo.aspx (state and city chosen with the page's own postback) and submits it.</summary>
    public static string Register(Browser browser)
    {
        browser.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", "ddlState" }, { "ddlState", "4" } });
        return browser.PostBack(new Dictionary<string, string>
        {
            { "txtcname", "sample firm" }, { "txtMSN", "123456" }, { "txtuname", "asha rao" },
            { "txtcnumber", "9800000000" }, { "txtEmail", "asha@example.com" }, { "txtLine1", "1 main road" },
            { "txtArea", "fort" }, { "ddlState", "4" }, { "ddlCity", "8" },
            { "txtPassword", Password }, { "txtConfirmPass", Password }, { "btnNext", "Next" }
        });
    }

    /// <summary>A database with the firm registered and nobody logged in.</summary>
    public static void Registered()
    {
        // With no firm yet, the sign-in page has sent the browser on to UserInfo.aspx.
        var browser = Welcomed();
        if (Query("SELECT uCompID FROM tblCompany").Rows.Count == 0)
        {
            Register(browser);
        }
        Query("UPDATE tblLoginHistory SET dLogoutTime = GETDATE() WHERE dLogoutTime IS NULL");
    }

    /// <summary>A browser signed in as the firm's Administrator.</summary>
    public static Browser SignedIn()
    {
        Registered();
        var browser = Welcomed();
        browser.Get("Login.aspx");
        browser.Callback("__Page", "login\u251CAdministrator\u251C" + Password);
        return browser;
    }

    public static string Text(string html, string id)
    {
        return Regex.Match(html, "id=\"" + id + "\"[^>]*>([^<]*)<").Groups[1].Value;
    }
}

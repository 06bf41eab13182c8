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

    public const string Form = "ctl00$ContentPlaceHolder1$";

    /// <summary>Adds a client through frmClientMaster (in Maharashtra) and returns the page the save leads to.</summary>
    public static string AddClient(Browser browser, string code, string cin, string name)
    {
        browser.Get("Forms/frmClientMaster.aspx");
        return browser.PostBack(new Dictionary<string, string>
        {
            { Form + "txtClientCode", code }, { Form + "txtCinNummber", cin }, { Form + "txtClientCompanyName", name },
            { Form + "txtAddress1", "1 mill road" }, { Form + "txtAddress2", "" }, { Form + "ddlCountryList", "1" },
            { Form + "ddlState", "4" }, { Form + "ddlDistrict", "0" }, { Form + "txtCity", "Pune" },
            { Form + "txtPinCode", "411001" }, { Form + "txtEmailId", "office@example.com" }, { Form + "txtAccountNumber", "ABCDE1234F" },
            { Form + "ddlTaxonomyList", "1" }, { Form + "ddlTypeofCompany", "1" }, { Form + "ddlHavingShareCapital", "1" },
            { Form + "rbClassofCompany", "2" }, { Form + "DateofIncorporation$TextBox1", "" }, { Form + "ddlCompanyType", "1" },
            { Form + "btnSave", "Save" }
        });
    }

    /// <summary>
    /// Selects the firm's client of the given code through frmSelectClientMaster, as the browser's
    /// user would, adding it first through frmClientMaster when there is none; returns its id.
    /// </summary>
    public static string SelectClient(Browser browser, string code)
    {
        string html = browser.Get("Forms/frmSelectClientMaster.aspx");
        if (SelectLink(html, code) == "")
        {
            AddClient(browser, code, "U74999MH2010PTC" + ((code.GetHashCode() & 0x7FFFFFFF) % 1000000).ToString("D6"), "client " + code);
            html = browser.Html;
        }
        browser.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", SelectLink(html, code) } });
        return Query("SELECT nClientId FROM tblClientMaster WHERE nStatus = 1 AND sClientCode = '" + code + "'").Rows[0][0].ToString();
    }

    /// <summary>The postback target of the select link of a client in the client list.</summary>
    public static string SelectLink(string html, string code)
    {
        return Regex.Match(html, "<td>" + Regex.Escape(code) + "</td>\\s*<td><a[^>]*__doPostBack\\((?:'|&#39;)([^'&]+)").Groups[1].Value;
    }

    /// <summary>Chooses a financial year and report type ("0" standalone, "1" consolidated) through frmSelectYear.</summary>
    public static string SelectYear(Browser browser, string year, string reportType = "0")
    {
        browser.Get("Forms/frmSelectYear.aspx");
        return browser.PostBack(new Dictionary<string, string> { { Form + "ddlYear", year }, { Form + "ddlReportType", reportType }, { Form + "btnSave", "Save" } });
    }

    public static string Text(string html, string id)
    {
        return Regex.Match(html, "id=\"" + id + "\"[^>]*>([^<]*)<").Groups[1].Value;
    }
}

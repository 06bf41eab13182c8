using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

[Collection("site")]
public class DirectorTests
{
    const string P = "ctl00$ContentPlaceHolder1$";
    const string Code = "DIR10";

    // TEMP until the clients issue lands: a client of the firm, selected through the last information of the login.
    static Browser ClientSelected()
    {
        Site.Registered();
        if (Site.Query("SELECT * FROM tblClientMaster WHERE sClientCode = '" + Code + "'").Rows.Count == 0)
            Site.Query("INSERT INTO tblClientMaster (uCompID, sClientCode, sCIN, sCompanyName) SELECT uCompID, '" + Code + "', 'U00000MH2000PTC000001', 'client' FROM tblUser WHERE sLoginId = 'Administrator'");
        Site.Query("DELETE FROM tblLastInformation");
        Site.Query("INSERT INTO tblLastInformation (nLoginId, nLastClientId, dLastChangeDate) SELECT u.nUserId, c.nClientId, GETDATE() FROM tblUser u, tblClientMaster c WHERE c.sClientCode = '" + Code + "'");
        return Site.SignedIn();
    }

    /// <summary>The selected client with no directors yet, on its director list.</summary>
    static Browser OnDirectorList()
    {
        var browser = ClientSelected();
        Site.Query("DELETE FROM tblDirectorMaster WHERE nClientId IN (SELECT nClientId FROM tblClientMaster WHERE sClientCode = '" + Code + "')");
        browser.Get("Forms/DirectorMaster.aspx");
        return browser;
    }

    static string Directors(string year)
    {
        var rows = Site.Query("SELECT d.DIN, d.DirectorFirstName, d.DirectorLastName, d.Designation FROM tblDirectorMaster d JOIN tblClientMaster c ON c.nClientId = d.nClientId"
            + " WHERE c.sClientCode = '" + Code + "' AND d.sFinYear = '" + year + "' ORDER BY d.nId").Rows;
        var list = new List<string>();
        foreach (System.Data.DataRow row in rows)
            list.Add(string.Join(" ", row.ItemArray));
        return string.Join(", ", list);
    }

    /// <summary>Fills in the detail page and saves it.</summary>
    static string Save(Browser browser, string din, string first, string dob)
    {
        return browser.PostBack(new Dictionary<string, string>
        {
            { P + "txtDIN", din }, { P + "txtFirstName", first }, { P + "txtMiddleName", "" }, { P + "txtLastName", "Rao" },
            { P + "TextBox1", dob }, { P + "txtDesignation", "Director" }, { P + "txtQualification", "CA" }, { P + "btnSave", "Save" }
        });
    }

    /// <summary>Clicks an image button of the list's row that shows the text.</summary>
    static string Click(Browser browser, string row, string button)
    {
        string name = Regex.Match(browser.Html, "<td>" + row + "</td>.*?name=\"([^\"]*\\$" + button + ")\"", RegexOptions.Singleline).Groups[1].Value;
        return browser.PostBack(new Dictionary<string, string> { { name + ".x", "3" }, { name + ".y", "3" } });
    }

    [Fact]
    public void DirectorsAreAddedAndEditedOnTheDetailPage()
    {
        var browser = OnDirectorList();
        browser.PostBack(new Dictionary<string, string> { { P + "btnAddNew", "Add New" } });
        Assert.EndsWith("/Forms/DirectorMasterDetail.aspx?Action=Insert", browser.Url);
        Save(browser, "01000001", "Asha", "15/Mar/1970");
        Assert.EndsWith("/Forms/DirectorMaster.aspx?Action=Insert", browser.Url);
        Assert.Contains("Director created successfully !", browser.Html);
        browser.Get("Forms/DirectorMasterDetail.aspx?Action=Insert");
        Save(browser, "01000002", "Ravi", "");
        Assert.Contains("<td>01000002</td>", browser.Html);
        Assert.Equal("01000001 Asha Rao Director, 01000002 Ravi Rao Director", Directors("2011-2012"));

        // Edit opens the director with its values; it keeps its own DIN.
        Click(browser, "01000001", "imgEdit");
        Assert.Contains("Action=Edit", browser.Url);
        Assert.Contains("value=\"15/Mar/1970\"", browser.Html);
        Assert.Contains("value=\"Update\"", browser.Html);
        Save(browser, "01000001", "Usha", "15/Mar/1970");
        Assert.Contains("Director's info updated successfully !", browser.Html);
        Assert.Equal("01000001 Usha Rao Director, 01000002 Ravi Rao Director", Directors("2011-2012"));
    }

    [Fact]
    public void UnderAgeDirectorAndUsedDinAreRefused()
    {
        var browser = OnDirectorList();
        browser.Get("Forms/DirectorMasterDetail.aspx?Action=Insert");
        Save(browser, "01000003", "Mira", "");
        browser.Get("Forms/DirectorMasterDetail.aspx?Action=Insert");

        Save(browser, "01000004", "Kid", DateTime.Now.AddYears(-18).AddDays(1).ToString("dd/MMM/yyyy"));
        Assert.Contains("alert('Directors age cannot be less than 18 years !');", browser.Html);
        Save(browser, "01000004", "Kid", DateTime.Now.AddDays(2).ToString("dd/MMM/yyyy"));
        Assert.Contains("alert('Directors age cannot be less than 18 years !');", browser.Html);
        Save(browser, "01000003", "Other", "");
        Assert.Contains("alert('DIN already exists, Please try another !');", browser.Html);
        Assert.Equal("01000003 Mira Rao Director", Directors("2011-2012"));

        Save(browser, "01000004", "Adult", DateTime.Now.AddYears(-18).ToString("dd/MMM/yyyy"));
        Assert.Contains("Director created successfully !", browser.Html);
    }

    [Fact]
    public void ListNeedsAClientAndDeletesDirectors()
    {
        var browser = OnDirectorList();
        browser.Get("Forms/DirectorMasterDetail.aspx?Action=Insert");
        Save(browser, "01000005", "Gone", "");
        Click(browser, "01000005", "imgDelete");
        Assert.EndsWith("/Forms/DirectorMaster.aspx?Action=Delete", browser.Url);
        Assert.Contains("Director deleted successfully !", browser.Html);
        Assert.DoesNotContain("<td>01000005</td>", browser.Html);
        Assert.Equal("", Directors("2011-2012"));

        Site.Query("DELETE FROM tblLastInformation");
        browser = Site.SignedIn();
        browser.Get("Forms/DirectorMaster.aspx");
        Assert.EndsWith("/Forms/frmSelectClientMaster.aspx", browser.Url);
    }

    [Fact]
    public void DirectorsOfThePreviousYearAreImported()
    {
        var browser = OnDirectorList();
        Site.Query("INSERT INTO tblDirectorMaster (uCompID, nClientId, sFinYear, DIN, DirectorFirstName, DirectorLastName, Designation)"
            + " SELECT uCompID, nClientId, '2010-2011', d.DIN, d.F, 'Rao', 'Director' FROM tblClientMaster, (SELECT '01000006' AS DIN, 'Old' AS F UNION SELECT '01000007', 'Older') d WHERE sClientCode = '" + Code + "'");
        browser.PostBack(new Dictionary<string, string> { { P + "btnImportOtherYear", "Import from Other Year" } });
        Assert.EndsWith("/Forms/FrmImportDirectorOtherYear.aspx", browser.Url);
        Assert.Contains("value=\"2011-2012\">Current Year</option>", browser.Html);
        Assert.Contains("value=\"2010-2011\">Previous  Year</option>", browser.Html);
        string id = Regex.Match(browser.Html, "<option value=\"(\\d+)\">Old  Rao</option>").Groups[1].Value;

        browser.PostBack(new Dictionary<string, string> { { P + "lstDirectors", id }, { P + "btnImport", "Import" } });
        Assert.Contains("alert('1 Director(s) successfully imported in destination company !');", browser.Html);
        browser.PostBack(new Dictionary<string, string> { { P + "lstDirectors", id }, { P + "btnImport", "Import" } });
        Assert.Contains("alert('DIN of selected Director(s) already exists in the destination company !');", browser.Html);
        Assert.Equal("01000006 Old Rao Director", Directors("2011-2012"));
    }

    [Fact]
    public void AuditorsAreListedAndDeleted()
    {
        Site.Registered();
        Site.Query("DELETE FROM tblAuditorMaster WHERE MembershipNo = '100010'");
        Site.Query("INSERT INTO tblAuditorMaster (uCompID, MembershipNo, AuditorName, NameOfAuditFirm, PAN) SELECT uCompID, '100010', 'Kiran Shah', 'Shah and Co', 'ABCDE1234F' FROM tblUser WHERE sLoginId = 'Administrator'");
        var browser = Site.SignedIn();
        browser.Get("Forms/AuditorMaster.aspx");
        Assert.Contains("<td>Kiran Shah</td>", browser.Html);
        Assert.Contains("btnROC", browser.Html);

        Click(browser, "100010", "imgDelete");
        Assert.EndsWith("/Forms/AuditorMaster.aspx?Action=Delete", browser.Url);
        Assert.Contains("Auditor deleted successfully !", browser.Html);
        Assert.DoesNotContain("Kiran Shah", browser.Html);
        Assert.Equal(0, Site.Query("SELECT * FROM tblAuditorMaster WHERE MembershipNo = '100010'").Rows.Count);
    }
}

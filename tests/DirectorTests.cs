/*
 * Covers directors and auditors. OnDirectorList prepares a selected client with year 2011-2012 and
 * an empty director list, Save fills the detail page, Click presses a row's image button, and
 * Directors reads the stored directors back as one comparable string. The tests check adding,
 * editing, age and DIN refusals, deleting, prefilling from the registry lookup, importing another
 * year's directors, and refusing to delete a director or auditor that a form still names.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

[Collection("site")]
public class DirectorTests
{
    /// <summary>
    /// Site.Form is prefixed to the names of the content controls.
    /// </summary>
    const string P = Site.Form;
    // The client's CIN has a signatories page in the registry stand-in.
    const string Code = "DIR10", Cin = "U74999MH2010PTC010010";

    /// <summary>The client (emptied of directors and of form 640000's signers) and year 2011-2012 selected, on the director list.</summary>
    static Browser OnDirectorList(out string client)
    {
        var browser = Site.SignedIn();
        // The client is only added when the client list has no select link for it, so reruns reuse
        // the one already there.
        if (Site.SelectLink(browser.Get("Forms/frmSelectClientMaster.aspx"), Code) == "")
            Site.AddClient(browser, Code, Cin, "client " + Code);
        client = Site.SelectClient(browser, Code);
        Site.SelectYear(browser, "2011-2012");
        // Clears the client's signer and director rows in every year, so each test starts from an
        // empty list.
        Site.Query("DELETE FROM tblMCA640000_DetailsofDirectorsSigningBalanceSheet WHERE nClientId = " + client + "; DELETE FROM tblDirectorMaster WHERE nClientId = " + client);
        browser.Get("Forms/DirectorMaster.aspx");
        return browser;
    }

    /// <summary>
    /// Rows come in nId order. An empty middle name leaves two spaces, which the regex collapses,
    /// so "01000001 Asha  Rao Director" becomes "01000001 Asha Rao Director".
    /// </summary>
    static string Directors(string client, string year)
    {
        var list = new List<string>();
        foreach (System.Data.DataRow row in Site.Query("SELECT DIN, DirectorFirstName, DirectorMiddleName, DirectorLastName, Designation FROM tblDirectorMaster"
            + " WHERE nClientId = " + client + " AND sFinYear = '" + year + "' ORDER BY nId").Rows)
            list.Add(Regex.Replace(string.Join(" ", row.ItemArray), " +", " "));
        return string.Join(", ", list);
    }

    /// <summary>Fills in the detail page and saves it.</summary>
    static string Save(Browser browser, string din, string first, string dob)
    {
        // The date of birth uses dd/MMM/yyyy, such as "15/Mar/1970". An empty string saves a
        // director without one.
        return browser.PostBack(new Dictionary<string, string>
        {
            { P + "txtDIN", din }, { P + "txtFirstName", first }, { P + "txtMiddleName", "" }, { P + "txtLastName", "Rao" },
            { P + "TextBox1", dob }, { P + "txtDesignation", "Director" }, { P + "txtQualification", "CA" }, { P + "btnSave", "Save" }
        });
    }

    /// <summary>Clicks an image button of the list's row that shows the text.</summary>
    static string Click(Browser browser, string row, string button)
    {
        // The escaped \$ requires the button's name to end in $ plus the button, and the lazy
        // match takes the first such button after the row's cell.
        string name = Regex.Match(browser.Html, "<td>" + row + "</td>.*?name=\"([^\"]*\\$" + button + ")\"", RegexOptions.Singleline).Groups[1].Value;
        return browser.PostBack(new Dictionary<string, string> { { name + ".x", "3" }, { name + ".y", "3" } });
    }

    [Fact]
    public void DirectorsAreAddedAndEditedOnTheDetailPage()
    {
        string client;
        var browser = OnDirectorList(out client);
        browser.PostBack(new Dictionary<string, string> { { P + "btnAddNew", "Add New" } });
        Assert.EndsWith("/Forms/DirectorMasterDetail.aspx?Action=Insert", browser.Url);
        Save(browser, "01000001", "Asha", "15/Mar/1970");
        // A save returns to the list, so each further insert loads the detail page again first.
        Assert.EndsWith("/Forms/DirectorMaster.aspx?Action=Insert", browser.Url);
        Assert.Contains("Director created successfully !", browser.Html);
        browser.Get("Forms/DirectorMasterDetail.aspx?Action=Insert");
        Save(browser, "01000002", "Ravi", "");
        Assert.Contains("<td>01000002</td>", browser.Html);
        Assert.Equal("01000001 Asha Rao Director, 01000002 Ravi Rao Director", Directors(client, "2011-2012"));

        // Edit opens the director with its values; it keeps its own DIN.
        Click(browser, "01000001", "imgEdit");
        Assert.Contains("Action=Edit", browser.Url);
        Assert.Contains("value=\"15/Mar/1970\"", browser.Html);
        Assert.Contains("value=\"Update\"", browser.Html);
        Save(browser, "01000001", "Usha", "15/Mar/1970");
        Assert.Contains("Director's info updated successfully !", browser.Html);
        Assert.Equal("01000001 Usha Rao Director, 01000002 Ravi Rao Director", Directors(client, "2011-2012"));
    }

    [Fact]
    public void UnderAgeDirectorAndUsedDinAreRefused()
    {
        string client;
        var browser = OnDirectorList(out client);
        browser.Get("Forms/DirectorMasterDetail.aspx?Action=Insert");
        Save(browser, "01000003", "Mira", "");
        browser.Get("Forms/DirectorMasterDetail.aspx?Action=Insert");

        // The eighteenth birthday falls tomorrow, so the director is still under age and the page
        // stays on the detail form with an alert.
        Save(browser, "01000004", "Kid", DateTime.Now.AddYears(-18).AddDays(1).ToString("dd/MMM/yyyy"));
        Assert.Contains("alert('Directors age cannot be less than 18 years !');", browser.Html);
        // A birth date in the future is refused with the same message.
        Save(browser, "01000004", "Kid", DateTime.Now.AddDays(2).ToString("dd/MMM/yyyy"));
        Assert.Contains("alert('Directors age cannot be less than 18 years !');", browser.Html);
        // A DIN already stored for the client is refused.
        Save(browser, "01000003", "Other", "");
        Assert.Contains("alert('DIN already exists, Please try another !');", browser.Html);
        Assert.Equal("01000003 Mira Rao Director", Directors(client, "2011-2012"));

        // A birth date exactly eighteen years back passes, so the limit includes the birthday
        // itself.
        Save(browser, "01000004", "Adult", DateTime.Now.AddYears(-18).ToString("dd/MMM/yyyy"));
        Assert.Contains("Director created successfully !", browser.Html);
    }

    [Fact]
    public void ListIsInTheMenuNeedsAClientAndDeletesDirectors()
    {
        string client;
        var browser = OnDirectorList(out client);
        Assert.Contains("<a href=\"DirectorMaster.aspx\"", browser.Html);
        browser.Get("Forms/DirectorMasterDetail.aspx?Action=Insert");
        Save(browser, "01000005", "Gone", "");
        Click(browser, "01000005", "imgDelete");
        Assert.EndsWith("/Forms/DirectorMaster.aspx?Action=Delete", browser.Url);
        Assert.Contains("Director deleted successfully !", browser.Html);
        Assert.DoesNotContain("<td>01000005</td>", browser.Html);
        Assert.Equal("", Directors(client, "2011-2012"));

        // Clears every user's last client, so the next sign-in starts with none and the director
        // list sends the visitor to client selection.
        Site.Query("UPDATE tblLastInformation SET nLastClientId = NULL");
        browser = Site.SignedIn();
        browser.Get("Forms/DirectorMaster.aspx");
        Assert.EndsWith("/Forms/frmSelectClientMaster.aspx", browser.Url);
    }

    [Fact]
    public void DirectorsArePrefilledFromTheRegistry()
    {
        string client;
        var browser = OnDirectorList(out client);
        // A director already holding a DIN from the registry's list.
        Site.Query("INSERT INTO tblDirectorMaster (uCompID, nClientId, sFinYear, DIN, DirectorFirstName, DirectorLastName, Designation)"
            + " SELECT uCompID, nClientId, '2011-2012', '01000022', 'Sunita', 'Iyer', 'Director' FROM tblClientMaster WHERE nClientId = " + client);
        browser.PostBack(new Dictionary<string, string> { { P + "btnPrefill", "Prefill from Registry" } });
        Assert.EndsWith("/Forms/DirectorMaster.aspx?Action=Complete", browser.Url);
        Assert.Contains("Process complete ! Please enter other mandatory details.", browser.Html);
        // A director already there stays as it is; the secretary is no director, nor the row without a designation.
        Assert.Equal("01000022 Sunita Iyer Director, 01000021 Anil Kumar Rao Mehta Director", Directors(client, "2011-2012"));

        // A client whose CIN the registry does not know.
        Site.SelectClient(browser, Code + "X");
        browser.Get("Forms/DirectorMaster.aspx");
        browser.PostBack(new Dictionary<string, string> { { P + "btnPrefill", "Prefill from Registry" } });
        Assert.EndsWith("/Forms/DirectorMaster.aspx?Action=NoDirector", browser.Url);
        Assert.Contains("Director(s) doesnot exist(s) for Import !", browser.Html);
    }

    [Fact]
    public void DirectorsOfThePreviousYearAreImported()
    {
        string client;
        var browser = OnDirectorList(out client);
        // The cross join with a two-row derived table inserts two 2010-2011 directors for the
        // client in one statement.
        Site.Query("INSERT INTO tblDirectorMaster (uCompID, nClientId, sFinYear, DIN, DirectorFirstName, DirectorLastName, Designation)"
            + " SELECT uCompID, nClientId, '2010-2011', d.DIN, d.F, 'Rao', 'Director' FROM tblClientMaster, (SELECT '01000006' AS DIN, 'Old' AS F UNION SELECT '01000007', 'Older') d WHERE nClientId = " + client);
        browser.PostBack(new Dictionary<string, string> { { P + "btnImportOtherYear", "Import from Other Year" } });
        Assert.EndsWith("/Forms/FrmImportDirectorOtherYear.aspx", browser.Url);
        Assert.Contains("value=\"2011-2012\">Current Year</option>", browser.Html);
        Assert.Contains("value=\"2010-2011\">Previous  Year</option>", browser.Html);
        // The option text has two spaces because of the empty middle name. The option value is the
        // director's row id.
        string id = Regex.Match(browser.Html, "<option value=\"(\\d+)\">Old  Rao</option>").Groups[1].Value;

        browser.PostBack(new Dictionary<string, string> { { P + "lstDirectors", id }, { P + "btnImport", "Import" } });
        Assert.Contains("alert('1 Director(s) successfully imported in destination company !');", browser.Html);
        // Importing the same director again is refused because its DIN now exists in 2011-2012.
        browser.PostBack(new Dictionary<string, string> { { P + "lstDirectors", id }, { P + "btnImport", "Import" } });
        Assert.Contains("alert('DIN of selected Director(s) already exists in the destination company !');", browser.Html);
        Assert.Equal("01000006 Old Rao Director", Directors(client, "2011-2012"));
    }

    [Fact]
    public void AuditorsAreListedAndDeleted()
    {
        Site.Registered();
        // Removes a row left by an earlier run, so only this run's auditor carries the membership
        // number.
        Site.Query("DELETE FROM tblAuditorMaster WHERE MembershipNo = '100010'");
        // uCompID comes from the Administrator's user row, so the auditor shows on that firm's
        // list.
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

    [Fact]
    public void DirectorAndAuditorNamedInAFormAreNotDeleted()
    {
        string client;
        var browser = OnDirectorList(out client);
        // Makes DIN 01000008 a signer of form 640000 and auditor 100011 a member of form 620000,
        // both for the client in 2011-2012, while 01000009 stays unreferenced.
        Site.Query("DELETE FROM tblMCA620000_DetailsRegardingAuditors WHERE MembershipNo = '100011'; DELETE FROM tblAuditorMaster WHERE MembershipNo = '100011';"
            + "INSERT INTO tblMCA640000_DetailsofDirectorsSigningBalanceSheet (uCompID, nClientId, sFinYear, DIN) SELECT uCompID, nClientId, '2011-2012', '01000008' FROM tblClientMaster WHERE nClientId = " + client + ";"
            + "INSERT INTO tblMCA620000_DetailsRegardingAuditors (uCompID, nClientId, sFinYear, MembershipNo) SELECT uCompID, nClientId, '2011-2012', '100011' FROM tblClientMaster WHERE nClientId = " + client + ";"
            + "INSERT INTO tblAuditorMaster (uCompID, MembershipNo, AuditorName) SELECT uCompID, '100011', 'Used Auditor' FROM tblClientMaster WHERE nClientId = " + client);
        browser.Get("Forms/DirectorMasterDetail.aspx?Action=Insert");
        Save(browser, "01000008", "Signer", "");
        browser.Get("Forms/DirectorMasterDetail.aspx?Action=Insert");
        Save(browser, "01000009", "Unused", "");

        Click(browser, "01000008", "imgDelete");
        // The referenced director is kept, and the list reports it with Action=Reference.
        Assert.EndsWith("/Forms/DirectorMaster.aspx?Action=Reference", browser.Url);
        Assert.Contains("Record you are trying to delete is already in use or referenced somewhere else! So cannot be deleted !", browser.Html);
        Click(browser, "01000009", "imgDelete");
        Assert.Contains("Director deleted successfully !", browser.Html);
        Assert.Equal("01000008 Signer Rao Director", Directors(client, "2011-2012"));

        browser.Get("Forms/AuditorMaster.aspx");
        Click(browser, "100011", "imgDelete");
        // The referenced auditor is refused with an alert, and its row remains.
        Assert.Contains("alert('Record you are trying to delete is already in use or referenced somewhere else! So cannot be deleted.');", browser.Html);
        Assert.Equal(1, Site.Query("SELECT * FROM tblAuditorMaster WHERE MembershipNo = '100011'").Rows.Count);
    }
}

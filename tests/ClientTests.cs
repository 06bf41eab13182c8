/*
 * Covers the client master: selecting a client for the session, adding and editing clients,
 * refusing a taken code or an edit aimed at another company's client, deleting clients, looking up
 * details by CIN, and choosing the year and report type. Every test signs in through Site.SignedIn
 * and checks both the page and the tables behind it. Codes are built from a short prefix plus Run,
 * so one run's clients don't collide with rows from earlier runs. Id and ListButton find a client
 * again by its code.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

[Collection("site")]
public class ClientTests
{
    /// <summary>
    /// Site.Form is prefixed to the names of the content controls the pages post.
    /// </summary>
    const string F = Site.Form;
    // Codes and CINs of this run, so that runs against the same database don't meet.
    static readonly string Run = (DateTime.Now.Ticks / 10000 % 1000000).ToString("D6");
    /// <summary>
    /// A 21-character CIN for which the detail lookup returns a full company.
    /// </summary>
    const string KnownCin = "U72200MH2009PTC193478";

    /// <summary>
    /// Only active clients (nStatus = 1) are found, so a soft-deleted client's code throws at
    /// Rows[0].
    /// </summary>
    static string Id(string code)
    {
        return Site.Query("SELECT nClientId FROM tblClientMaster WHERE nStatus = 1 AND sClientCode = '" + code + "'").Rows[0][0].ToString();
    }

    /// <summary>Posts one of the list's image buttons (imgEdit, imgDelete) of the client of the given code.</summary>
    static string ListButton(Browser browser, string code, string button)
    {
        // Loads the list page again each time, so it works from any page. Singleline lets .*?
        // cross lines, and the lazy match picks the first matching button after the code's cell.
        string name = Regex.Match(browser.Get("Forms/frmSelectClientMaster.aspx"), "<td>" + code + "</td>.*?name=\"([^\"]*" + button + ")\"", RegexOptions.Singleline).Groups[1].Value;
        return browser.PostBack(new Dictionary<string, string> { { name + ".x", "3" }, { name + ".y", "3" } });
    }

    [Fact]
    public void ListSelectsAClientForTheWholeLayout()
    {
        var browser = Site.SignedIn();
        string code = "C8S" + Run;
        Assert.Contains("<a href=\"frmSelectClientMaster.aspx\"", browser.Get("Forms/Home.aspx"));
        Assert.Contains("<a href=\"frmSelectYear.aspx\"", browser.Html);
        // The id returned here is compared with the Administrator's stored last client id, which
        // shows the selection is saved beyond the session.
        string id = Site.SelectClient(browser, code);
        Assert.Contains("window.open('main.htm?','_parent');", browser.Html);
        Assert.Equal(id, Site.Query("SELECT l.nLastClientId FROM tblLastInformation l JOIN tblUser u ON u.nUserId = l.nLoginId WHERE u.sLoginId = 'Administrator'").Rows[0][0].ToString());
        Assert.Equal("client " + code, Site.Text(browser.Get("Forms/header.aspx"), "lblSelectClientName"));
        // main.htm sends its frame on to Home.aspx.
        Assert.Contains("url=Home.aspx", browser.Get("Forms/main.htm?"));

        // The next sign-in starts with the same client.
        Assert.Equal("client " + code, Site.Text(Site.SignedIn().Get("Forms/header.aspx"), "lblSelectClientName"));
    }

    [Fact]
    public void AddingAClientFillsItsListsAndRefusesATakenCode()
    {
        var browser = Site.SignedIn();
        string code = "C8A" + Run;
        // "U72900MH2011PTC1" plus Run without its first digit makes 16 + 5 = 21 characters, the
        // CIN field's maxlength. For example, Run "000042" gives "U72900MH2011PTC100042".
        Site.AddClient(browser, code, "U72900MH2011PTC1" + Run.Substring(1), "first " + code);
        Assert.Contains("Company saved successfully !", browser.Html);
        Assert.Contains("<td>" + code + "</td>", browser.Html);

        browser.Get("Forms/frmClientMaster.aspx");
        // A new form opens with the first taxonomy and country already selected.
        Assert.Contains("<option selected=\"selected\" value=\"1\">Commercial and Industrial</option>", browser.Html);
        Assert.Contains("<option selected=\"selected\" value=\"1\">India</option>", browser.Html);
        Assert.Contains(">Private</label>", browser.Html);
        // Posting the state fills the district list with Pune (8), which the save below posts as
        // ddlDistrict.
        browser.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", F + "ddlState" }, { F + "ddlState", "4" } });
        Assert.Contains("<option value=\"8\">Pune</option>", browser.Html);

        browser.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", F + "lnkCheckCode" }, { F + "txtClientCode", code } });
        Assert.Equal("Client Code Already Exist!", Site.Text(browser.Html, "ctl00_ContentPlaceHolder1_lblAvailable"));

        var fields = new Dictionary<string, string>
        {
            { F + "txtClientCode", code }, { F + "txtCinNummber", "u72900mh2011ptc9" + Run.Substring(1) }, { F + "txtClientCompanyName", "second " + code },
            { F + "txtAddress1", "2 hill road" }, { F + "ddlCountryList", "1" }, { F + "ddlState", "4" }, { F + "ddlDistrict", "8" },
            { F + "txtCity", "Pune" }, { F + "txtPinCode", "411002" }, { F + "txtEmailId", "Desk@Example.com" }, { F + "txtAccountNumber", "abcde1234g" },
            { F + "ddlTaxonomyList", "2" }, { F + "ddlTypeofCompany", "1" }, { F + "ddlHavingShareCapital", "1" }, { F + "rbClassofCompany", "1" },
            { F + "DateofIncorporation$TextBox1", "25/3/2010" }, { F + "ddlCompanyType", "1" }, { F + "btnSave", "Save" }
        };
        // The code is taken, so the save is refused even though the CIN and name differ.
        browser.PostBack(fields);
        Assert.Contains("ShowMessage('Client Code Already Exist ! Record Not Save','');", browser.Html);

        // Only the code changes. The CIN is still lower case and the date is still day/month/year.
        fields[F + "txtClientCode"] = "C8B" + Run;
        browser.PostBack(fields);
        Assert.Contains("Company saved successfully !", browser.Html);
        var row = Site.Query("SELECT sCIN, nStateId, nDistrictId, sEmailId, sPermanentAccountNo, nTaxonomyId, dDateofIncorporation FROM tblClientMaster WHERE nClientId = " + Id("C8B" + Run)).Rows[0];
        // The CIN is stored in upper case.
        Assert.Equal("U72900MH2011PTC9" + Run.Substring(1), row[0]);
        // The email is stored in lower case, the PAN in upper case, and "25/3/2010" is read
        // day-first as 25 March 2010.
        Assert.Equal(new object[] { 4, 8, "desk@example.com", "ABCDE1234G", 2, new DateTime(2010, 3, 25) }, new[] { row[1], row[2], row[3], row[4], row[5], row[6] });
    }

    [Fact]
    public void EditingAClientUpdatesItsGeneralInformationAndKeepsItsCinOnceItHoldsData()
    {
        var browser = Site.SignedIn();
        string code = "C8E" + Run, cin = "U72900MH2011PTC8" + Run.Substring(1);
        Site.AddClient(browser, code, cin, "old " + code);
        string id = Id(code);
        // A filing row for 2011-2012 makes the client hold data, which is what locks its CIN on
        // the edit form.
        Site.Query("INSERT INTO tblMCA610000 (uCompID, nClientId, sFinYear) SELECT uCompID, " + id + ", '2011-2012' FROM tblClientMaster WHERE nClientId = " + id);

        ListButton(browser, code, "imgEdit");
        Assert.EndsWith("/Forms/frmClientMaster.aspx?Id=" + id, browser.Url);
        Assert.Contains("value=\"" + code + "\"", browser.Html);
        // The CIN box is disabled, so the update post below carries no txtCinNummber at all.
        Assert.Contains("value=\"" + cin + "\" maxlength=\"21\" name=\"ctl00$ContentPlaceHolder1$txtCinNummber\" disabled=\"disabled\"", browser.Html);
        Assert.Contains("<option selected=\"selected\" value=\"4\">MAHARASHTRA</option>", browser.Html);
        Assert.Contains("value=\"Update\"", browser.Html);

        browser.PostBack(new Dictionary<string, string>
        {
            { F + "txtClientCode", code }, { F + "txtClientCompanyName", "new " + code }, { F + "txtAddress1", "1 mill road" }, { F + "txtAddress2", "" },
            { F + "ddlCountryList", "1" }, { F + "ddlState", "4" }, { F + "ddlDistrict", "8" }, { F + "txtCity", "Pune" }, { F + "txtPinCode", "411001" },
            { F + "txtEmailId", "office@example.com" }, { F + "txtAccountNumber", "ABCDE1234F" }, { F + "ddlTaxonomyList", "1" },
            { F + "ddlTypeofCompany", "1" }, { F + "ddlHavingShareCapital", "1" }, { F + "rbClassofCompany", "2" },
            { F + "DateofIncorporation$TextBox1", "" }, { F + "ddlCompanyType", "1" }, { F + "btnSave", "Update" }
        });
        Assert.Contains("Company updated successfully !", browser.Html);
        var info = Site.Query("SELECT NameOfCompany, CorporateIdentityNumber, AddressOfRegisteredOfficeOfCompany, TypeOfIndustry FROM tblMCA610000 WHERE nClientId = " + id).Rows[0];
        // The filing row follows the update. The address is composed as address1, city, state and
        // pin, with the empty second address left out. The CIN keeps its old value, and taxonomy 1
        // becomes its name.
        Assert.Equal(new object[] { "new " + code, cin, "1 mill road, Pune, Maharashtra, 411001", "Commercial and Industrial" }, info.ItemArray);
    }

    [Fact]
    public void EditingLeavesAnotherCompanysClientAlone()
    {
        var browser = Site.SignedIn();
        string code = "C8O" + Run;
        Site.AddClient(browser, code, "U72900MH2011PTC5" + Run.Substring(1), "own " + code);
        // A client under a new random uCompID, so it belongs to some other company than the
        // signed-in firm.
        Site.Query("INSERT INTO tblClientMaster (uCompID, sClientCode, sCIN, sCompanyName) VALUES ('" + Guid.NewGuid() + "', 'X" + code + "', 'U72900MH2011PTC4" + Run.Substring(1) + "', 'other firm')");
        string other = Id("X" + code);

        // The edit form of the firm's own client, saved with the other company's client id.
        ListButton(browser, code, "imgEdit");
        // PostBack writes the given fields over the hidden ones, so hfId here replaces the id the
        // edit page put into the form.
        browser.PostBack(new Dictionary<string, string>
        {
            { F + "hfId", other }, { F + "txtClientCode", code }, { F + "txtClientCompanyName", "own " + code }, { F + "txtAddress1", "1 mill road" },
            { F + "ddlCountryList", "1" }, { F + "ddlState", "4" }, { F + "ddlDistrict", "8" }, { F + "txtCity", "Pune" }, { F + "txtPinCode", "411001" },
            { F + "txtEmailId", "office@example.com" }, { F + "txtAccountNumber", "ABCDE1234F" }, { F + "ddlTaxonomyList", "1" },
            { F + "ddlTypeofCompany", "1" }, { F + "ddlHavingShareCapital", "1" }, { F + "rbClassofCompany", "2" },
            { F + "DateofIncorporation$TextBox1", "" }, { F + "ddlCompanyType", "1" }, { F + "btnSave", "Update" }
        });
        // The update is refused, and the other company's row keeps its name.
        Assert.Contains("ShowMessage('InValid Client Id! Record Not Update','');", browser.Html);
        Assert.Equal("other firm", Site.Query("SELECT sCompanyName FROM tblClientMaster WHERE nClientId = " + other).Rows[0][0]);
    }

    [Fact]
    public void DeletingAClientIsRefusedWhileItHoldsDataOrIsSelected()
    {
        var browser = Site.SignedIn();
        string used = "C8U" + Run, selected = "C8V" + Run, spare = "C8X" + Run;
        Site.AddClient(browser, used, "U72900MH2011PTC7" + Run.Substring(1), "used");
        Site.AddClient(browser, spare, "U72900MH2011PTC6" + Run.Substring(1), "spare");
        Site.SelectClient(browser, selected);
        // A filing row for the used client makes it hold data.
        Site.Query("INSERT INTO tblMCA610000 (uCompID, nClientId, sFinYear) SELECT uCompID, nClientId, '2010-2011' FROM tblClientMaster WHERE nClientId = " + Id(used));

        ListButton(browser, used, "imgDelete");
        Assert.Contains("This company is in use and cannot be deleted.", browser.Html);
        ListButton(browser, selected, "imgDelete");
        // The client selected for the session is refused with its own message.
        Assert.Contains("The selected client cannot be deleted.", browser.Html);
        string id = Id(spare);
        ListButton(browser, spare, "imgDelete");
        Assert.Contains("Record deleted successfully.", browser.Html);
        Assert.DoesNotContain("<td>" + spare + "</td>", browser.Html);
        // Deleting only sets nStatus to 0, so the row remains.
        Assert.Equal(0, Site.Query("SELECT nStatus FROM tblClientMaster WHERE nClientId = " + id).Rows[0][0]);
        // Both refused clients are still active.
        Assert.Equal(2, Site.Query("SELECT * FROM tblClientMaster WHERE nStatus = 1 AND sClientCode IN ('" + used + "', '" + selected + "')").Rows.Count);
    }

    [Fact]
    public void DetailsByCinComeFromTheRegistry()
    {
        var browser = Site.SignedIn();
        browser.Get("Forms/frmClientMaster.aspx");
        // lnkGetDetail looks the CIN up and fills the name, address, state, district, pin and
        // email boxes.
        browser.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", F + "lnkGetDetail" }, { F + "txtCinNummber", KnownCin } });
        Assert.Contains("value=\"KIRAN SOFTWARE SERVICES PRIVATE LIMITED\"", browser.Html);
        Assert.Contains("value=\"Off Link Road, Andheri West\"", browser.Html);
        Assert.Contains("<option selected=\"selected\" value=\"4\">MAHARASHTRA</option>", browser.Html);
        Assert.Contains("<option value=\"7\">Mumbai</option>", browser.Html);
        Assert.Contains("value=\"400053\"", browser.Html);
        Assert.Contains("value=\"accounts@kiransoftware.example\"", browser.Html);

        // A CIN the lookup doesn't know leaves the message in lblAvailable.
        browser.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", F + "lnkGetDetail" }, { F + "txtCinNummber", "U00000MH2000PTC000000" } });
        Assert.Equal("Invalid CIN!", Site.Text(browser.Html, "ctl00_ContentPlaceHolder1_lblAvailable"));
    }

    [Fact]
    public void YearAndReportTypeAreChosenForTheSession()
    {
        var browser = Site.SignedIn();
        try
        {
            // Report type "1" shows as "[ Consolidated ]" in the header.
            Site.SelectYear(browser, "2010-2011", "1");
            Assert.Contains("window.open('main.htm?','_parent');", browser.Html);
            browser.Get("Forms/header.aspx");
            Assert.Equal("2010-2011 [ Consolidated ] ", Site.Text(browser.Html, "lblYear"));
            Assert.Contains("Unregister", browser.Html);
            Assert.Contains("<option selected=\"selected\" value=\"2010-2011\">", browser.Get("Forms/frmSelectYear.aspx"));
            Assert.Equal("2010-2011", Site.Query("SELECT l.sFInYear FROM tblLastInformation l JOIN tblUser u ON u.nUserId = l.nLoginId WHERE u.sLoginId = 'Administrator'").Rows[0][0]);
        }
        finally
        {
            // Runs even when an assertion fails, so the year stored for the Administrator goes
            // back to 2011-2012 with report type "0" for the other tests.
            Site.SelectYear(browser, "2011-2012", "0");
        }
    }

    [Fact]
    public void RequiredDateControlOpensTheChooserAndReadsTheDate()
    {
        // The example page of the controls (~/Forms/frmTextBoxExample.aspx) shows the date read.
        var browser = Site.SignedIn();
        browser.Get("Forms/frmTextBoxExample.aspx");
        // The page may write the apostrophes raw or as &#39;. Replacing ' with &#39; makes both
        // forms match the expected text.
        Assert.Contains("showChooser(this, &#39;ctl00_ContentPlaceHolder1_txtDateReq_TextBox1&#39;, &#39;chooserSpan&#39;, 1950, 2015, &#39;d/M/Y&#39;, false);", browser.Html.Replace("'", "&#39;"));
        // With no date entered, the control reads the smallest DateTime value.
        Assert.Contains("(read: 0001-01-01)", browser.Html);
        browser.PostBack(new Dictionary<string, string> { { F + "txtDateReq$TextBox1", "5/11/2009" } });
        // "5/11/2009" is read day-first, as 5 November 2009.
        Assert.Contains("(read: 2009-11-05)", browser.Html);
    }
}

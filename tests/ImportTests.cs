/*
 * Exercises the client import pages: copying report data from one client to another, importing a
 * new client from an XBRL instance, the XML viewer, the spread grid, the installer download and
 * the number and date boxes. Clients are created or selected through `Site.SelectClient`, and some
 * rows are seeded or read back with raw SQL through `Site.Query`. `Instance` builds the uploaded
 * XBRL document, which holds the company facts plus any extra facts a test passes in. `Unique`
 * gives each XML import its own client code so repeated runs do not collide. `Rows` flattens query
 * results into one string, so a whole result can be compared in a single assertion.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

[Collection("site")]
public class ImportTests
{
    /// <summary>A small XBRL instance with the company facts XMLImport reads.</summary>
    static byte[] Instance(string cin, string name, string facts = "")
    {
        // The CIN appears twice: once as the context's entity identifier and once as a fact. Every
        // company fact refers to the instant context I2011, and `facts` is appended just before
        // the closing root tag.
        return Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n"
            + "<xbrli:xbrl xmlns:xbrli=\"http://www.xbrl.org/2003/instance\" xmlns:in-gaap=\"http://www.icai.org/xbrl/taxonomy/2011-03-31/in-gaap\">\n"
            + "  <xbrli:context id=\"I2011\"><xbrli:entity><xbrli:identifier scheme=\"http://www.mca.gov.in/CIN\">" + cin + "</xbrli:identifier></xbrli:entity>"
            + "<xbrli:period><xbrli:instant>2011-03-31</xbrli:instant></xbrli:period></xbrli:context>\n"
            + "  <in-gaap:CorporateIdentityNumber contextRef=\"I2011\" id=\"f1\">" + cin + "</in-gaap:CorporateIdentityNumber>\n"
            + "  <in-gaap:NameOfCompany contextRef=\"I2011\" id=\"f2\">" + name + "</in-gaap:NameOfCompany>\n"
            + "  <in-gaap:AddressOfRegisteredOfficeOfCompany contextRef=\"I2011\" id=\"f3\">4 Hill Road, Pune</in-gaap:AddressOfRegisteredOfficeOfCompany>\n"
            + "  <in-gaap:PermanentAccountNumberOfEntity contextRef=\"I2011\" id=\"f4\">AAACL1234K</in-gaap:PermanentAccountNumberOfEntity>\n"
            + facts + "</xbrli:xbrl>\n");
    }

    /// <summary>A client code no other run uses: the prefix and eight digits.</summary>
    static string Unique(string prefix)
    {
        // Takes the low eight decimal digits of the current tick count; for example, ticks ending
        // in …0123456789 with prefix "XI" give "XI23456789".
        return prefix + (DateTime.Now.Ticks % 100000000).ToString("D8");
    }

    /// <summary>The rows of a query, a row's values joined by spaces and the rows by "|".</summary>
    static string Rows(string sql)
    {
        // For example, two rows (620000, 2010-2011, Fair last year) and (620000, 2011-2012, …)
        // become "620000 2010-2011 Fair last year|620000 2011-2012 …". A null value joins as an
        // empty string.
        return string.Join("|", Site.Query(sql).Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)));
    }

    [Fact]
    public void ImportCopiesTheAuditorsReportOfOneClientIntoTheSelectedOneForTheYearAndTheYearBefore()
    {
        var browser = Site.SignedIn();
        // The second selection is the one left current, so it becomes the import target.
        string from = Site.SelectClient(browser, "IC13FROM"), to = Site.SelectClient(browser, "IC13TO");
        Site.SelectYear(browser, "2011-2012");
        string text = "INSERT INTO tblMCATextBlock (uCompID, nClientId, sFinYear, nIsConsolidate, FormId, TagName, TagValue) SELECT uCompID, nClientId, ";
        string auditor = "INSERT INTO tblMCA620000_DetailsRegardingAuditors (uCompID, nClientId, sFinYear, nIsConsolidate, MembershipNo) SELECT uCompID, nClientId, ";
        // Each INSERT … SELECT draws the company id and client id from the source client's own
        // row. The trailing ";" ends each statement in the batch.
        string source = " FROM tblClientMaster WHERE nClientId = " + from + ";";
        // The source client's rows are deleted first, so a rerun starts from the same data. The
        // auditor master row is added only when its membership number is missing: the `;` of
        // `source` is replaced by a NOT EXISTS condition.
        Site.Query("DELETE FROM tblMCATextBlock WHERE nClientId IN (" + from + ", " + to + "); DELETE FROM tblMCA620000_DetailsRegardingAuditors WHERE nClientId IN (" + from + ", " + to + ");"
            + "INSERT INTO tblAuditorMaster (uCompID, MembershipNo, AuditorName) SELECT uCompID, '181818', 'Meera Iyer'" + source.Replace(";", " AND NOT EXISTS (SELECT 1 FROM tblAuditorMaster WHERE MembershipNo = '181818');")
            + text + "'2011-2012', 0, '620000', 'AuditorsReport', 'A true and fair view'" + source + text + "'2010-2011', 0, '620000', 'AuditorsReport', 'Fair last year'" + source
            + text + "'2011-2012', 0, '630000', 'DirectorsReport', 'Not chosen'" + source + auditor + "'2011-2012', 0, '181818'" + source + auditor + "'2010-2011', 0, '181818'" + source
            + text + "'2011-2012', 0, '620000', 'AuditorsReport', 'Replaced' FROM tblClientMaster WHERE nClientId = " + to);

        // The target client is the one selected in the session, so it comes preselected in the
        // list.
        string html = browser.Get("Forms/FrmImportClient.aspx");
        Assert.Contains("<option selected=\"selected\" value=\"" + to + "\">client IC13TO</option>", html);
        Assert.Contains("<option value=\"" + from + "\">client IC13FROM</option>", html);
        // The same client and report type on both sides is refused by the page's script.
        Assert.Contains("onclick=\"return test();", html);
        // This alert is part of the page's own client-side check and is present before any click.
        Assert.Contains("alert('Data cannot be imported into the same company and nature of report.');", html);

        // Only the first import item is ticked. The result shows that both years of form 620000
        // are copied and replace the target's own row, while form 630000 is not copied.
        browser.PostBack(new Dictionary<string, string> { { Site.Form + "CmbClientNameFrom", from }, { Site.Form + "ddlReportTypeFrom", "0" }, { Site.Form + "ddlReportTypeTo", "0" }, { Site.Form + "chkImportList$0", "on" }, { Site.Form + "BtnProceed", "Import" } });
        Assert.Contains("alert('Data Import Successfully');", browser.Html);
        Assert.Equal("620000 2010-2011 Fair last year|620000 2011-2012 A true and fair view", Rows("SELECT FormId, sFinYear, TagValue FROM tblMCATextBlock WHERE nClientId = " + to + " ORDER BY sFinYear"));
        // The view resolves the copied membership number to the auditor's name for each year.
        Assert.Equal("2010-2011 Meera Iyer|2011-2012 Meera Iyer", Rows("SELECT sFinYear, AuditorName FROM vwAuditor WHERE nClientId = " + to + " AND nIsConsolidate = 0 ORDER BY sFinYear"));

        browser.PostBack(new Dictionary<string, string> { { Site.Form + "BtnCancel", "Cancel" } });
        Assert.EndsWith("/Forms/Home.aspx", browser.Url);
    }

    [Fact]
    public void ImportWithNoDataTickedAsksForIt()
    {
        var browser = Site.SignedIn();
        string from = Site.SelectClient(browser, "IC13FROM");
        Site.SelectClient(browser, "IC13TO");
        browser.Get("Forms/FrmImportClient.aspx");
        // Nothing in the import list is ticked; the two report types differ, so the same-company
        // check does not apply.
        browser.PostBack(new Dictionary<string, string> { { Site.Form + "CmbClientNameFrom", from }, { Site.Form + "ddlReportTypeFrom", "0" }, { Site.Form + "ddlReportTypeTo", "1" }, { Site.Form + "BtnProceed", "Import" } });
        // Once in the page's own check, and once more as the answer to the click.
        Assert.Equal(2, Regex.Matches(browser.Html, Regex.Escape("alert('Select data to import.');")).Count);
    }

    [Fact]
    public void XmlImportAddsTheClientOfAnInstanceAndRefusesATakenCode()
    {
        // The program's upload folder, as the installed site has it.
        Directory.CreateDirectory(Path.Combine(SiteFixture.Root, "web", "attachments"));
        string code = Unique("XI");
        var browser = Site.SignedIn();
        // The same fields are posted three times below; only the uploaded file changes.
        var fields = new Dictionary<string, string> { { Site.Form + "txtClientCode", code }, { Site.Form + "btnImport", "Import" } };

        browser.Get("Forms/XMLImport.aspx");
        // The CIN ends with the code's first six digits, so it differs from run to run like the
        // code.
        browser.PostFile(fields, Site.Form + "ofdAttachment1", code + ".xml", Instance("U72200MH2011PTC" + code.Substring(2, 6), "Lotus " + code + " Limited"));
        Assert.Contains("alert('XML Imported successfully !');", browser.Html);
        var row = Site.Query("SELECT sCIN, sCompanyName, sAddress1, sPermanentAccountNo, nTaxonomyId, nStatus, dInsertDate FROM tblClientMaster WHERE sClientCode = '" + code + "'").Rows;
        Assert.Equal(1, row.Count);
        Assert.Equal("U72200MH2011PTC" + code.Substring(2, 6), row[0]["sCIN"]);
        Assert.Equal("Lotus " + code + " Limited", row[0]["sCompanyName"]);
        Assert.Equal("4 Hill Road, Pune", row[0]["sAddress1"]);
        Assert.Equal("AAACL1234K", row[0]["sPermanentAccountNo"]);
        // The imported client is stored as active, which is what `SelectClient` looks for.
        Assert.Equal(1, row[0]["nStatus"]);
        Assert.NotEqual(DBNull.Value, row[0]["dInsertDate"]);

        // Same code, different CIN: the code alone is refused within the firm, and no second row
        // is added.
        browser.PostFile(fields, Site.Form + "ofdAttachment1", code + ".xml", Instance("U72200MH2011PTC000000", "Other Limited"));
        Assert.Contains("alert('Client Code already exists for this Company, Please try again. !');", browser.Html);
        Assert.Equal(1, Site.Query("SELECT * FROM tblClientMaster WHERE sClientCode = '" + code + "'").Rows.Count);

        // A file without the .xml extension is refused, whatever its content.
        browser.PostFile(fields, Site.Form + "ofdAttachment1", code + ".txt", Encoding.UTF8.GetBytes("not xml"));
        Assert.Contains("alert('Upload only .xml for import !');", browser.Html);
    }

    [Fact]
    public void XmlImportWritesTheFiguresOfTheInstanceIntoTheNewClientsBalanceSheet()
    {
        string code = Unique("XF");
        var browser = Site.SignedIn();
        browser.Get("Forms/XMLImport.aspx");
        // The instance has two periods: the duration context D2012 (2011-04-01 to 2012-03-31) and
        // the instant context I2011 (2011-03-31).
        browser.PostFile(new Dictionary<string, string> { { Site.Form + "txtClientCode", code }, { Site.Form + "btnImport", "Import" } }, Site.Form + "ofdAttachment1", code + ".xml",
            Instance("U72200MH2011PTC" + code.Substring(2, 6), "Figures Limited", "  <xbrli:context id=\"D2012\"><xbrli:entity><xbrli:identifier scheme=\"http://www.mca.gov.in/CIN\">x</xbrli:identifier></xbrli:entity>"
            + "<xbrli:period><xbrli:startDate>2011-04-01</xbrli:startDate><xbrli:endDate>2012-03-31</xbrli:endDate></xbrli:period></xbrli:context>\n"
            + "  <xbrli:unit id=\"INR\"><xbrli:measure>iso4217:INR</xbrli:measure></xbrli:unit>\n"
            + "  <in-gaap:ShareCapital contextRef=\"D2012\" unitRef=\"INR\" decimals=\"0\">500</in-gaap:ShareCapital>\n"
            + "  <in-gaap:ReservesAndSurplus contextRef=\"D2012\" unitRef=\"INR\" decimals=\"0\">120</in-gaap:ReservesAndSurplus>\n"
            + "  <in-gaap:ShareCapital contextRef=\"I2011\" unitRef=\"INR\" decimals=\"0\">400</in-gaap:ShareCapital>\n"
            + "  <in-gaap:ReservesAndSurplus contextRef=\"I2011\" unitRef=\"INR\" decimals=\"0\">90</in-gaap:ReservesAndSurplus>\n"));
        Assert.Contains("alert('XML Imported successfully !');", browser.Html);
        // The duration facts land in year 2011-2012 and the instant facts in 2010-2011, stored
        // with two decimals, so 400 reads back as "400.00".
        Assert.Equal("2010-2011 400.00 90.00|2011-2012 500.00 120.00", Rows("SELECT b.sFinYear, b.ShareCapital, b.ReservesAndSurplus FROM tblMCA100000 b"
            + " JOIN tblClientMaster c ON c.nClientId = b.nClientId AND c.uCompID = b.uCompID WHERE c.sClientCode = '" + code + "' AND b.nIsConsolidate = 0 ORDER BY b.sFinYear"));
    }

    [Fact]
    public void XmlImportTakesAnInstanceWithoutAnAddressAndWithoutFactIds()
    {
        string code = Unique("XA");
        string instance = Encoding.UTF8.GetString(Instance("U72200MH2011PTC" + code.Substring(2, 6), "Plain Limited"));
        // Drops the id attribute of the company name fact and removes the address fact completely.
        instance = instance.Replace(" id=\"f2\"", "").Replace("<in-gaap:AddressOfRegisteredOfficeOfCompany contextRef=\"I2011\" id=\"f3\">4 Hill Road, Pune</in-gaap:AddressOfRegisteredOfficeOfCompany>", "");
        var browser = Site.SignedIn();
        browser.Get("Forms/XMLImport.aspx");
        browser.PostFile(new Dictionary<string, string> { { Site.Form + "txtClientCode", code }, { Site.Form + "btnImport", "Import" } }, Site.Form + "ofdAttachment1", code + ".xml", Encoding.UTF8.GetBytes(instance));
        Assert.Contains("alert('XML Imported successfully !');", browser.Html);
        // The missing address reads back empty, which leaves the trailing space after the name in
        // the joined row.
        Assert.Equal("Plain Limited ", Rows("SELECT sCompanyName, sAddress1 FROM tblClientMaster WHERE sClientCode = '" + code + "'"));
    }

    [Fact]
    public void XmlImportAcceptsACodeUsedOnlyByAnotherCompany()
    {
        string code = Unique("XO");
        // A new company id is generated here, so this row belongs to another company and the same
        // code stays free for the signed-in firm.
        Site.Query("INSERT INTO tblClientMaster (uCompID, sClientCode, sCIN, sCompanyName, nStatus) VALUES (UUID(), '" + code + "', 'U00000XX2011PTC000001', 'Other firm client', 1)");
        var browser = Site.SignedIn();
        browser.Get("Forms/XMLImport.aspx");
        browser.PostFile(new Dictionary<string, string> { { Site.Form + "txtClientCode", code }, { Site.Form + "btnImport", "Import" } }, Site.Form + "ofdAttachment1", code + ".xml", Instance("U72200MH2011PTC" + code.Substring(2, 6), "Own Limited"));
        Assert.Contains("alert('XML Imported successfully !');", browser.Html);
        // Two rows now share the code, one for each company.
        Assert.Equal(2, Site.Query("SELECT * FROM tblClientMaster WHERE sClientCode = '" + code + "'").Rows.Count);
    }

    [Fact]
    public void XmlViewerShowsContextTagAndValueOfEachFact()
    {
        var browser = Site.SignedIn();
        browser.Get("Forms/FrmXmlViewer.aspx");
        var view = new Dictionary<string, string> { { Site.Form + "BtnView", "View" } };
        // The ampersand is sent escaped in the XML, and the viewer shows it escaped again in its
        // HTML.
        browser.PostFile(view, Site.Form + "ofdAttachment1", "viewer13.xml", Instance("U72200MH2011PTC131313", "Viewer &amp; Sons",
            "  <in-gaap:NatureOfReport contextRef=\"I2011\">Standalone</in-gaap:NatureOfReport>\n"));
        // Carriage returns, line feeds and tabs are stripped, so each table row compares as a
        // single line of cells.
        Assert.Contains("<td>I2011</td><td>NameOfCompany</td><td>Viewer &amp; Sons</td>", browser.Html.Replace("\r", "").Replace("\n", "").Replace("\t", ""));
        // A fact whose only attribute is its context.
        Assert.Contains("<td>I2011</td><td>NatureOfReport</td><td>Standalone</td>", browser.Html.Replace("\r", "").Replace("\n", "").Replace("\t", ""));
        Assert.Contains("<td>I2011</td><td>PermanentAccountNumberOfEntity</td><td>AAACL1234K</td>", browser.Html.Replace("\r", "").Replace("\n", "").Replace("\t", ""));

        // A postback with no file reports that a file must be selected.
        browser.PostBack(view);
        Assert.Equal("Select File", Site.Text(browser.Html, "ctl00_ContentPlaceHolder1_LblError"));
        browser.PostFile(view, Site.Form + "ofdAttachment1", "viewer13.txt", Encoding.UTF8.GetBytes("<a>1</a>"));
        // A non-XML name gives a different message, which ends with a space.
        Assert.Equal("Select XML File Only ", Site.Text(browser.Html, "ctl00_ContentPlaceHolder1_LblError"));
    }

    [Fact]
    public void GridShowsTheFormRowsAndKeepsTypedValues()
    {
        var browser = Site.SignedIn();
        string html = browser.Get("Forms/grid.aspx");
        // Cell ids end in row_column, so FpSpread1_5_0 is the label of row 5.
        Assert.Contains("colspan=\"3\"><span id=\"ctl00_ContentPlaceHolder1_FpSpread1_0_0\">Share capital</span>", html);
        Assert.Contains("<option>alex</option><option>kim</option>", html);
        Assert.Contains("title=\"SubscribedShareCapital\"><span id=\"ctl00_ContentPlaceHolder1_FpSpread1_5_0\">Total subscribed share capital</span>", html);
        // The total row's value cell is read-only and shaded, so it can only be computed.
        Assert.Contains("background-color:#add8e6\"><input type=\"text\" readonly=\"readonly\" id=\"ctl00_ContentPlaceHolder1_FpSpread1_5_1\"", html);

        // Row 3 gets 100 and row 4 gets 25 in column 1; the total cell in row 5 then shows 125,
        // and the typed 100 is kept.
        html = browser.PostBack(new Dictionary<string, string> { { Site.Form + "FpSpread1$c3_1", "100" }, { Site.Form + "FpSpread1$c4_1", "25" }, { Site.Form + "Button1", "Save" } });
        Assert.Contains("value=\"100\"", html);
        Assert.Contains("id=\"ctl00_ContentPlaceHolder1_FpSpread1_5_1\" value=\"125\"", html);
    }

    [Fact]
    public void GridLocksThePreviousYearOnlyOfARowOfTheCurrentYear()
    {
        // ApplyYear 'C' on a new row at order 7 of form 100100; the `finally` block removes it
        // even on failure.
        Site.Query("INSERT INTO tblSYFormsDetail (FormNumber, nOrder, DataType, Label, TagName, ApplyYear) VALUES ('100100', 7, 'monetary', 'Calls unpaid', 'CallsUnpaid', 'C')");
        try
        {
            string html = Site.SignedIn().Get("Forms/grid.aspx");
            // That row's column 2 renders as plain text and cannot be edited, while row 2's column
            // 2 is still an input.
            Assert.Contains("<span id=\"ctl00_ContentPlaceHolder1_FpSpread1_6_2\">", html);
            Assert.Contains("name=\"ctl00$ContentPlaceHolder1$FpSpread1$c2_2\"", html);
        }
        finally
        {
            Site.Query("DELETE FROM tblSYFormsDetail WHERE FormNumber = '100100' AND nOrder = 7");
        }
    }

    [Fact]
    public void DownloadSendsTheInstallerAndRecordsIt()
    {
        var browser = Site.SignedIn();
        // Counting beforehand lets the test check for exactly one new row, whatever earlier runs
        // recorded.
        int before = Site.Query("SELECT * FROM tblDownloadTracking WHERE sFileName = 'MSSoap.exe'").Rows.Count;
        browser.Get("Forms/frmImportExcelNew.aspx");
        browser.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", Site.Form + "lnkDonwload" } });
        // The link answers with no HTML page, and the new tracking row carries the signed-in
        // user's id.
        Assert.Equal("", browser.Html);
        Assert.Equal(before + 1, Site.Query("SELECT * FROM tblDownloadTracking WHERE sFileName = 'MSSoap.exe' AND nUserId IS NOT NULL").Rows.Count);
    }

    [Fact]
    public void NumberAndDateBoxesGetTheirChecks()
    {
        // The example page of the controls (~/Forms/frmTextBoxExample.aspx).
        const string Id = "ctl00_ContentPlaceHolder1_";
        // Decoding the HTML turns escaped quotes in the script attributes back into the plain text
        // the assertions use.
        string html = HttpUtility.HtmlDecode(Site.SignedIn().Get("Forms/frmTextBoxExample.aspx"));
        Assert.Contains("CheckValidNumberFormat('" + Id + "txtData_GALNELIOText','14','0')", html);
        Assert.Contains("var v='0123456789',", html);
        // The float box calls the same check as the integer box; its last argument is '2' instead
        // of '0'.
        Assert.Contains("CheckValidNumberFormat('" + Id + "txtFloat_GALNELIOText','14','2')", html);
        Assert.Contains("value=\"12.5\"", html);
        Assert.Contains("CheckValidDate('" + Id + "txtDate_GALNELIOText')", html);
        // The date chooser offers the years from 1950 to 2015, in day/month/year format.
        Assert.Contains("showChooser(this, '" + Id + "txtDate_GALNELIOText', 'chooserSpan', 1950, 2015, 'd/M/Y', false);", html);
        // The required date may not be left empty.
        Assert.Contains(Id + "txtDateReq_RqDate.evaluationfunction = \"RequiredFieldValidatorEvaluateIsValid\"", html);
        Assert.Contains(Id + "txtDateReq_RqDate.controltovalidate = \"" + Id + "txtDateReq_TextBox1\"", html);

        // The shared script is fetched without signing in, and must define every function the
        // boxes call.
        string script = new Browser().Get("Jquery/JScript.js");
        foreach (string function in new[] { "CheckValidNumberFormat", "CheckValidDate", "CheckValidPercentageFormat", "showChooser", "disableAllkey" })
            Assert.Contains("function " + function + "(", script);
    }
}

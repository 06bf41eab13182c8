using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;
using Xunit;

[Collection("site")]
public class ImportTests
{
    /// <summary>A small XBRL instance with the company facts XMLImport reads.</summary>
    static byte[] Instance(string cin, string name)
    {
        return Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n"
            + "<xbrli:xbrl xmlns:xbrli=\"http://www.xbrl.org/2003/instance\" xmlns:in-gaap=\"http://www.icai.org/xbrl/taxonomy/2011-03-31/in-gaap\">\n"
            + "  <xbrli:context id=\"I2011\"><xbrli:entity><xbrli:identifier scheme=\"http://www.mca.gov.in/CIN\">" + cin + "</xbrli:identifier></xbrli:entity>"
            + "<xbrli:period><xbrli:instant>2011-03-31</xbrli:instant></xbrli:period></xbrli:context>\n"
            + "  <in-gaap:CorporateIdentityNumber contextRef=\"I2011\" id=\"f1\">" + cin + "</in-gaap:CorporateIdentityNumber>\n"
            + "  <in-gaap:NameOfCompany contextRef=\"I2011\" id=\"f2\">" + name + "</in-gaap:NameOfCompany>\n"
            + "  <in-gaap:AddressOfRegisteredOfficeOfCompany contextRef=\"I2011\" id=\"f3\">4 Hill Road, Pune</in-gaap:AddressOfRegisteredOfficeOfCompany>\n"
            + "  <in-gaap:PermanentAccountNumberOfEntity contextRef=\"I2011\" id=\"f4\">AAACL1234K</in-gaap:PermanentAccountNumberOfEntity>\n"
            + "</xbrli:xbrl>\n");
    }

    [Fact]
    public void ImportCopiesTheChosenFormsOfOneClientIntoTheSelectedOne()
    {
        var browser = Site.SignedIn();
        string from = Site.SelectClient(browser, "IC13FROM"), to = Site.SelectClient(browser, "IC13TO");
        string year = "2011-2012";
        Site.SelectYear(browser, year);
        Site.Query("DELETE FROM tblMCA620000 WHERE nClientId IN (" + from + ", " + to + "); DELETE FROM tblMCA630000 WHERE nClientId IN (" + from + ", " + to + ");"
            + "INSERT INTO tblMCA620000 (uCompID, nClientId, nIsConsolidate, sFinYear, TagName, TagValue) SELECT uCompID, nClientId, 0, '" + year + "', 'AuditorsReport', 'A true and fair view' FROM tblClientMaster WHERE nClientId = " + from + ";"
            + "INSERT INTO tblMCA630000 (uCompID, nClientId, nIsConsolidate, sFinYear, TagName, TagValue) SELECT uCompID, nClientId, 0, '" + year + "', 'DirectorsReport', 'Not chosen' FROM tblClientMaster WHERE nClientId = " + from + ";"
            + "INSERT INTO tblMCA620000 (uCompID, nClientId, nIsConsolidate, sFinYear, TagName, TagValue) SELECT uCompID, nClientId, 0, '" + year + "', 'AuditorsReport', 'Replaced' FROM tblClientMaster WHERE nClientId = " + to);

        string html = browser.Get("Forms/FrmImportClient.aspx");
        Assert.Contains("<option selected=\"selected\" value=\"" + to + "\">client IC13TO</option>", html);
        Assert.Contains("<option value=\"" + from + "\">client IC13FROM</option>", html);
        // The same client and report type on both sides is refused by the page's script.
        Assert.Contains("onclick=\"return test();", html);
        Assert.Contains("alert('Data cannot be imported into the same company and nature of report.');", html);

        browser.PostBack(new Dictionary<string, string> { { Site.Form + "CmbClientNameFrom", from }, { Site.Form + "ddlReportTypeFrom", "0" }, { Site.Form + "ddlReportTypeTo", "0" }, { Site.Form + "chkImportList$0", "on" }, { Site.Form + "BtnProceed", "Import" } });
        Assert.Contains("alert('Data Import Successfully');", browser.Html);
        var rows = Site.Query("SELECT TagValue FROM tblMCA620000 WHERE nClientId = " + to + " AND nIsConsolidate = 0 AND sFinYear = '" + year + "'").Rows;
        Assert.Equal(1, rows.Count);
        Assert.Equal("A true and fair view", rows[0][0]);
        Assert.Equal(0, Site.Query("SELECT * FROM tblMCA630000 WHERE nClientId = " + to).Rows.Count);

        browser.PostBack(new Dictionary<string, string> { { Site.Form + "BtnCancel", "Cancel" } });
        Assert.EndsWith("/Forms/Home.aspx", browser.Url);
    }

    [Fact]
    public void XmlImportAddsTheClientOfAnInstanceAndRefusesATakenCode()
    {
        // The program's upload folder, as the installed site has it.
        Directory.CreateDirectory(Path.Combine(SiteFixture.Root, "web", "attachments"));
        string code = "XI" + (DateTime.Now.Ticks % 100000000).ToString("D8");
        var browser = Site.SignedIn();
        var fields = new Dictionary<string, string> { { Site.Form + "txtClientCode", code }, { Site.Form + "btnImport", "Import" } };

        browser.Get("Forms/XMLImport.aspx");
        browser.PostFile(fields, Site.Form + "ofdAttachment1", code + ".xml", Instance("U72200MH2011PTC" + code.Substring(2, 6), "Lotus " + code + " Limited"));
        Assert.Contains("alert('XML Imported successfully !');", browser.Html);
        var row = Site.Query("SELECT sCIN, sCompanyName, sAddress1, sPermanentAccountNo, nTaxonomyId, nStatus, dInsertDate FROM tblClientMaster WHERE sClientCode = '" + code + "'").Rows;
        Assert.Equal(1, row.Count);
        Assert.Equal("U72200MH2011PTC" + code.Substring(2, 6), row[0]["sCIN"]);
        Assert.Equal("Lotus " + code + " Limited", row[0]["sCompanyName"]);
        Assert.Equal("4 Hill Road, Pune", row[0]["sAddress1"]);
        Assert.Equal("AAACL1234K", row[0]["sPermanentAccountNo"]);
        Assert.Equal(1, row[0]["nStatus"]);
        Assert.NotEqual(DBNull.Value, row[0]["dInsertDate"]);

        browser.PostFile(fields, Site.Form + "ofdAttachment1", code + ".xml", Instance("U72200MH2011PTC000000", "Other Limited"));
        Assert.Contains("alert('Client Code already exists for this Company, Please try again. !');", browser.Html);
        Assert.Equal(1, Site.Query("SELECT * FROM tblClientMaster WHERE sClientCode = '" + code + "'").Rows.Count);

        browser.PostFile(fields, Site.Form + "ofdAttachment1", code + ".txt", Encoding.UTF8.GetBytes("not xml"));
        Assert.Contains("alert('Upload only .xml for import !');", browser.Html);
    }

    [Fact]
    public void XmlViewerShowsContextTagAndValueOfEachFact()
    {
        var browser = Site.SignedIn();
        browser.Get("Forms/FrmXmlViewer.aspx");
        var view = new Dictionary<string, string> { { Site.Form + "BtnView", "View" } };
        browser.PostFile(view, Site.Form + "ofdAttachment1", "viewer13.xml", Instance("U72200MH2011PTC131313", "Viewer &amp; Sons"));
        Assert.Contains("<td>I2011</td><td>NameOfCompany</td><td>Viewer &amp; Sons</td>", browser.Html.Replace("\r", "").Replace("\n", "").Replace("\t", ""));
        Assert.Contains("<td>I2011</td><td>PermanentAccountNumberOfEntity</td><td>AAACL1234K</td>", browser.Html.Replace("\r", "").Replace("\n", "").Replace("\t", ""));

        browser.PostBack(view);
        Assert.Equal("Select File", Site.Text(browser.Html, "ctl00_ContentPlaceHolder1_LblError"));
        browser.PostFile(view, Site.Form + "ofdAttachment1", "viewer13.txt", Encoding.UTF8.GetBytes("<a>1</a>"));
        Assert.Equal("Select XML File Only ", Site.Text(browser.Html, "ctl00_ContentPlaceHolder1_LblError"));
    }

    [Fact]
    public void GridShowsTheFormRowsAndKeepsTypedValues()
    {
        var browser = Site.SignedIn();
        string html = browser.Get("Forms/grid.aspx");
        Assert.Contains("colspan=\"3\"><span id=\"ctl00_ContentPlaceHolder1_FpSpread1_0_0\">Share capital</span>", html);
        Assert.Contains("<option>alex</option><option>kim</option>", html);
        Assert.Contains("title=\"SubscribedShareCapital\"><span id=\"ctl00_ContentPlaceHolder1_FpSpread1_5_0\">Total subscribed share capital</span>", html);
        Assert.Contains("background-color:#add8e6\"><input type=\"text\" readonly=\"readonly\" id=\"ctl00_ContentPlaceHolder1_FpSpread1_5_1\"", html);

        html = browser.PostBack(new Dictionary<string, string> { { Site.Form + "FpSpread1$c3_1", "100" }, { Site.Form + "FpSpread1$c4_1", "25" }, { Site.Form + "Button1", "Save" } });
        Assert.Contains("value=\"100\"", html);
        Assert.Contains("id=\"ctl00_ContentPlaceHolder1_FpSpread1_5_1\" value=\"125\"", html);
    }

    [Fact]
    public void DownloadSendsTheInstallerAndRecordsIt()
    {
        var browser = Site.SignedIn();
        int before = Site.Query("SELECT * FROM tblDownloadTracking WHERE sFileName = 'MSSoap.exe'").Rows.Count;
        browser.Get("Forms/frmImportExcelNew.aspx");
        browser.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", Site.Form + "lnkDonwload" } });
        Assert.Equal("", browser.Html);
        Assert.Equal(before + 1, Site.Query("SELECT * FROM tblDownloadTracking WHERE sFileName = 'MSSoap.exe' AND nUserId IS NOT NULL").Rows.Count);
    }

    [Fact]
    public void NumberAndDateBoxesGetTheirChecks()
    {
        // The example page of the controls (~/Forms/frmTextBoxExample.aspx).
        const string Id = "ctl00_ContentPlaceHolder1_";
        string html = HttpUtility.HtmlDecode(Site.SignedIn().Get("Forms/frmTextBoxExample.aspx"));
        Assert.Contains("CheckValidNumberFormat('" + Id + "txtData_GALNELIOText','14','0')", html);
        Assert.Contains("var v='0123456789',", html);
        Assert.Contains("CheckValidNumberFormat('" + Id + "txtFloat_GALNELIOText','14','2')", html);
        Assert.Contains("value=\"12.5\"", html);
        Assert.Contains("CheckValidDate('" + Id + "txtDate_GALNELIOText')", html);
        Assert.Contains("showChooser(this, '" + Id + "txtDate_GALNELIOText', 'chooserSpan', 1950, 2015, 'd/M/Y', false);", html);
        // The required date may not be left empty.
        Assert.Contains(Id + "txtDateReq_RqDate.evaluationfunction = \"RequiredFieldValidatorEvaluateIsValid\"", html);
        Assert.Contains(Id + "txtDateReq_RqDate.controltovalidate = \"" + Id + "txtDateReq_TextBox1\"", html);

        string script = new Browser().Get("Jquery/JScript.js");
        foreach (string function in new[] { "CheckValidNumberFormat", "CheckValidDate", "CheckValidPercentageFormat", "showChooser", "disableAllkey" })
            Assert.Contains("function " + function + "(", script);
    }
}

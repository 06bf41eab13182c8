/*
 * Drives the site's Excel import SOAP service, its custom report settings page, the director list
 * page and the PDF and Word export buttons, then checks the database rows and the generated report
 * files. Selected signs in, picks client FS12 and year 2011-2012, stores the client's CIN in the
 * static Cin and deletes that client's rows from the form tables, so it must run before Signed,
 * Save or any credentialed Call. Save wraps form XML as escaped text inside sXMLData, and Call
 * posts the SOAP envelope and returns the text of the method's Result element. Each export writes
 * a file into the attachments folder; Report picks the newest matching file, PdfText inflates its
 * PDF content streams and Word queries its docx document part. The "site" collection makes xUnit
 * run these tests one after another with the other classes in that collection, which matters
 * because they share one database and one folder.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Xunit;

/// <summary>The Excel add-in's web service, report settings, validation and the two exports.</summary>
[Collection("site")]
public class FinancialStatementsTests
{
    /// <summary>
    /// Client code passed to Site.SelectClient; Selected clears every listed table for this client
    /// only.
    /// </summary>
    const string Code = "FS12";
    /// <summary>
    /// Appended after the CIN in every credential block; it names the financial year and sends
    /// sIsConsolidate as 0.
    /// </summary>
    const string Year = "<sFinyear>2011-2012</sFinyear><sIsConsolidate>0</sIsConsolidate>";
    /// <summary>
    /// Set by Selected and read by Signed when no CIN is passed. If Signed runs first, the null
    /// concatenates as an empty string, so an empty sCIN is sent.
    /// </summary>
    static string Cin;

    /// <summary>
    /// Signed in with this test's client (code FS12) and the year 2011-2012 selected and the
    /// client's figures cleared; gives the browser, the client's id and (in Cin) its CIN.
    /// </summary>
    static Browser Selected(out string client)
    {
        var browser = Site.SignedIn();
        client = Site.SelectClient(browser, Code);
        Site.SelectYear(browser, "2011-2012");
        // Rows[0] throws if the selected client id has no row in tblClientMaster.
        Cin = Site.Query("SELECT sCIN FROM tblClientMaster WHERE nClientId = " + client).Rows[0][0].ToString();
        // Clears the client's figures from earlier runs so counts such as "two rows" hold. Tables
        // used by only one test, such as 100010, 630000 and the director master, are cleared in
        // those tests.
        foreach (var table in new[] { "tblMCA610000", "tblMCA100000", "tblMCA100100_DetailsOfEveryClassOfShareCapital", "tblMCA401000_DetailsOfRelatedPartyTransactions",
            "tblMCA401000_Detailsofamountandnatureofrelatedpartytransactions", "tblMCAFootNote", "tblMCATextBlock", "tblCustomClientData" })
            Site.Query("DELETE FROM " + table + " WHERE nClientId = " + client);
        return browser;
    }

    /// <summary>Calls a method of ~/wsExcelImport.asmx over SOAP 1.1, as the Excel add-in does.</summary>
    static string Call(string method, string parameters)
    {
        // The method element sits in the service's default namespace. Parameters are inserted raw,
        // so callers escape their own values: Signed escapes the password and Save escapes the
        // forms XML.
        string envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
            + "<" + method + " xmlns=\"http://tempuri.org/\">" + parameters + "</" + method + "></soap:Body></soap:Envelope>";
        var content = new StringContent(envelope, Encoding.UTF8, "text/xml");
        // SOAP 1.1 needs a quoted SOAPAction header naming the method, or the ASMX handler cannot
        // tell which method to run.
        content.Headers.Add("SOAPAction", "\"http://tempuri.org/" + method + "\"");
        // Blocks on .Result; these tests are synchronous, so the whole round trip finishes before
        // parsing starts.
        string answer = new HttpClient().PostAsync(SiteFixture.BaseUrl + "wsExcelImport.asmx", content).Result.Content.ReadAsStringAsync().Result;
        var xml = new XmlDocument();
        xml.LoadXml(answer);
        // The service returns XML as a string, so InnerText yields it unescaped, for example
        // "<msgbox>Save TableName : tblMCA100000 </msgbox>".
        return xml.GetElementsByTagName(method + "Result")[0].InnerText;
    }

    /// <summary>
    /// The password is escaped because it becomes element text. The cin argument overrides the
    /// stored Cin, which lets a test send an unknown CIN.
    /// </summary>
    static string Signed(string password = Site.Password, string cin = null)
    {
        return "<Compid>GALNELIO</Compid><Username>Administrator</Username><Psw>" + SecurityElement.Escape(password) + "</Psw><sCIN>" + (cin ?? Cin) + "</sCIN>" + Year;
    }

    /// <summary>
    /// Escaping sends the forms document as the text of sXMLData rather than as child elements of
    /// the SOAP body.
    /// </summary>
    static string Save(string forms, string password = Site.Password, string cin = null)
    {
        return Call("SaveRecord", Signed(password, cin) + "<sXMLData>" + SecurityElement.Escape(forms) + "</sXMLData>");
    }

    [Fact]
    public void ExcelServiceSavesSheetsAndGivesThemBack()
    {
        string client;
        Selected(out client);
        // GetCompanyId takes no parameters, so an empty string is passed.
        Assert.Equal("GALNELIO", Call("GetCompanyId", ""));

        // The reply to a save names the table that each sheet was written to.
        Assert.Equal("<msgbox>Save TableName : tblMCA100000 </msgbox>", Save("<Forms><s100000><CurrentYear><ShareCapital FootNote=\"fully paid\">100</ShareCapital><FixedAssets>80</FixedAssets></CurrentYear>"
            + "<PreviousYear><ShareCapital>90</ShareCapital></PreviousYear></s100000></Forms>"));
        // Saved again, the year's row is updated, not added.
        Save("<Forms><s100000><CurrentYear><ShareCapital FootNote=\"fully paid\">120</ShareCapital><FixedAssets>80</FixedAssets></CurrentYear></s100000></Forms>");
        // Ordered by year, the PreviousYear figure comes first. Its 90 is stored under 2010-2011,
        // and the second save's 120 replaces the 100 under 2011-2012; both come back with two
        // decimals.
        var rows = Site.Query("SELECT sFinYear, ShareCapital FROM tblMCA100000 WHERE nClientId = " + client + " ORDER BY sFinYear");
        Assert.Equal(2, rows.Rows.Count);
        Assert.Equal("2010-2011 90.00 2011-2012 120.00", rows.Rows[0][0] + " " + rows.Rows[0][1] + " " + rows.Rows[1][0] + " " + rows.Rows[1][1]);

        // Each CurrentYear element of a details sheet becomes its own row, so this sends two share
        // classes.
        Save("<Forms><s100100_DetailsOfEveryClassOfShareCapital><CurrentYear><ClassOfShareCapital>Equity</ClassOfShareCapital><NumberOfSharesAuthorised>1000</NumberOfSharesAuthorised></CurrentYear>"
            + "<CurrentYear><ClassOfShareCapital>Preference</ClassOfShareCapital></CurrentYear></s100100_DetailsOfEveryClassOfShareCapital></Forms>");
        // NestedValue holds items separated by '!', each split by '|' into a description and an
        // amount. "Sale of goods|40!Rent|5" gives two amount rows, counted below through their
        // nMasterId link to the party's row.
        Assert.StartsWith("<msgbox>Save Record", Save("<Forms><s401000_DetailsOfRelatedPartyTransactions><CurrentYear><NameOfRelatedParty>Rao Traders</NameOfRelatedParty>"
            + "<OutstandingBalancesForRelatedPartyTransaction>25</OutstandingBalancesForRelatedPartyTransaction><NestedValue>Sale of goods|40!Rent|5</NestedValue></CurrentYear></s401000_DetailsOfRelatedPartyTransactions></Forms>"));
        Assert.Equal(2, Site.Query("SELECT a.nId FROM tblMCA401000_Detailsofamountandnatureofrelatedpartytransactions a JOIN tblMCA401000_DetailsOfRelatedPartyTransactions r ON r.nId = a.nMasterId WHERE r.NameOfRelatedParty = 'Rao Traders' AND r.nClientId = " + client).Rows.Count);

        var forms = new XmlDocument();
        // The sheet name ALL returns every sheet of the client and year in one document.
        forms.LoadXml(Call("GetRecordNew", Signed() + "<sSheetName>ALL</sSheetName>"));
        Assert.Equal("120.00", forms.SelectSingleNode("/Forms/s100000/CurrentYear/ShareCapital").InnerText);
        Assert.Equal("fully paid", forms.SelectSingleNode("/Forms/s100000/CurrentYear/ShareCapital/@FootNote").Value);
        Assert.Equal("90.00", forms.SelectSingleNode("/Forms/s100000/PreviousYear/ShareCapital").InnerText);
        // Details sheets come back with lower-case element names while s100000 keeps ShareCapital.
        // XPath is case-sensitive, so these paths must match exactly.
        Assert.Equal("Equity,Preference", string.Join(",", new[] { forms.SelectNodes("/Forms/s100100_DetailsOfEveryClassOfShareCapital/CurrentYear/classofsharecapital")[0].InnerText, forms.SelectNodes("/Forms/s100100_DetailsOfEveryClassOfShareCapital/CurrentYear/classofsharecapital")[1].InnerText }));
        // Amounts inside NestedValue are reformatted with two decimals on the way back (40 becomes
        // 40.00).
        Assert.Equal("Sale of goods|40.00!Rent|5.00", forms.SelectSingleNode("/Forms/s401000_DetailsOfRelatedPartyTransactions/CurrentYear/nestedvalue").InnerText);
    }

    [Fact]
    public void ExcelServiceSavesEverySheetOfOnePayload()
    {
        string client;
        Selected(out client);
        // One msgbox per sheet, in payload order, shows that both sheets of one call were saved.
        Assert.Equal("<msgbox>Save TableName : tblMCA100000 </msgbox><msgbox>Save TableName : tblMCA100100_DetailsOfEveryClassOfShareCapital </msgbox>",
            Save("<Forms><s100000><CurrentYear><ShareCapital>100</ShareCapital></CurrentYear></s100000>"
            + "<s100100_DetailsOfEveryClassOfShareCapital><CurrentYear><ClassOfShareCapital>Equity</ClassOfShareCapital></CurrentYear></s100100_DetailsOfEveryClassOfShareCapital></Forms>"));
        Assert.Equal(1, Site.Query("SELECT * FROM tblMCA100100_DetailsOfEveryClassOfShareCapital WHERE nClientId = " + client).Rows.Count);
    }

    [Fact]
    public void ExcelServiceSavesARelatedPartyWithoutAmounts()
    {
        string client;
        Selected(out client);
        // An empty NestedValue still saves the party's row; no amount rows are needed.
        Assert.StartsWith("<msgbox>Save Record", Save("<Forms><s401000_DetailsOfRelatedPartyTransactions><CurrentYear><NameOfRelatedParty>Rao Traders</NameOfRelatedParty>"
            + "<NestedValue></NestedValue></CurrentYear></s401000_DetailsOfRelatedPartyTransactions></Forms>"));
        Assert.Equal(1, Site.Query("SELECT * FROM tblMCA401000_DetailsOfRelatedPartyTransactions WHERE nClientId = " + client).Rows.Count);
    }

    [Fact]
    public void ExcelServiceSavesTheDirectorMasterAndTheDirectorsSigningTheBoardReport()
    {
        string client;
        Selected(out client);
        // These tables are not in Selected's list, so they are cleared here before the DIN is
        // reused.
        Site.Query("DELETE FROM tblMCA630000_DetailsofDirectorsSigningBoardReport WHERE nClientId = " + client);
        Site.Query("DELETE FROM tblDirectorMaster WHERE nClientId = " + client);
        // The exact message, two trailing spaces included, is what a director master save returns.
        Assert.Equal("<msgbox>Save Record  </msgbox>", Save("<Forms><sDirectorMaster><CurrentYear><din>01234567</din><directorfirstname>Asha</directorfirstname>"
            + "<directormiddlename>K</directormiddlename><directorlastname>Rao</directorlastname><dob>01/Jan/1970</dob><qualification>CA</qualification>"
            + "<designation>Director</designation></CurrentYear></sDirectorMaster></Forms>"));
        // The 630000 row refers to its director only by DIN; the empty a to d elements are sent
        // along with it.
        Save("<Forms><s630000><CurrentYear><din>01234567</din><a/><b/><c/><d/><dateofsigningboardreport>15/May/2012</dateofsigningboardreport></CurrentYear></s630000></Forms>");

        var forms = new XmlDocument();
        forms.LoadXml(Call("GetRecordNew", Signed() + "<sSheetName>DirectorMaster</sSheetName>"));
        // The children must come back in this order (din, first, middle and last name, dob,
        // qualification, designation) for the space-joined text to match.
        Assert.Equal("01234567 Asha K Rao 01/Jan/1970 CA Director", string.Join(" ", forms.SelectNodes("/Forms/sDirectorMaster/CurrentYear/*").Cast<XmlNode>().Select(n => n.InnerText)));
        forms.LoadXml(Call("GetRecordNew", Signed() + "<sSheetName>630000</sSheetName>"));
        // The first name is not in the 630000 payload, so reading it back shows that the service
        // joins the signer to the director master by DIN.
        Assert.Equal("Asha 15/May/2012", forms.SelectSingleNode("/Forms/s630000/CurrentYear/directorfirstname").InnerText + " "
            + forms.SelectSingleNode("/Forms/s630000/CurrentYear/dateofsigningboardreport").InnerText);
    }

    [Fact]
    public void ExcelServiceRefusesAWrongPasswordAnUnknownCinAndSheet()
    {
        string client;
        Selected(out client);
        // The password is checked before the CIN, which is checked before the sheet name; each
        // failure gives its own reply.
        Assert.Equal("<auth>Invalid UserName / Password</auth>", Save("<Forms/>", "wrong"));
        Assert.Equal("<auth>Invalid CIN Number</auth>", Save("<Forms/>", Site.Password, "U00000XX0000XXX000000"));
        // A sheet name with no matching form gives a msgbox rather than an auth reply.
        Assert.Equal("<msgbox>Forms Name Not Match in database  </msgbox>", Save("<Forms><s999999><CurrentYear/></s999999></Forms>"));
    }

    [Fact]
    public void TextBlockIsSavedAndGivenBack()
    {
        string client;
        Selected(out client);
        // SetTextBlock stores the text as a textual note on the field, not as a figure. Its reply,
        // "save Record", differs in case from SaveRecord's.
        string set = Call("SetTextBlock", Signed() + "<sXMLData>" + SecurityElement.Escape("<Forms><s100000><CurrentYear><ShareCapital>Issued and paid up</ShareCapital></CurrentYear></s100000></Forms>") + "</sXMLData>");
        Assert.Equal("<msgbox>save Record</msgbox>", set);
        var forms = new XmlDocument();
        forms.LoadXml(Call("GetTextBlock", Signed() + "<sSheetName>100000</sSheetName>"));
        // StartsWith allows for anything the service appends to the stored text.
        Assert.StartsWith("Issued and paid up", forms.SelectSingleNode("/Forms/s100000/CurrentYear/ShareCapital").InnerText);
    }

    [Fact]
    public void CustomReportSettingsAreAppliedForTheClientAndYear()
    {
        string client;
        var browser = Selected(out client);
        Site.Query("DELETE FROM tblCustomClientData WHERE nClientId = " + client);
        string html = browser.Get("Forms/CustomUserMaster.aspx");
        // Singleline lets .*? cross lines, and the lazy match takes the first ddlStatus name after
        // the span showing form 100100, which is that row's drop-down.
        string status = Regex.Match(html, ">100100</span>.*?name=\"([^\"]*ddlStatus)\"", RegexOptions.Singleline).Groups[1].Value;
        // Apply posts the changed drop-down; every other field keeps the value the browser last
        // read.
        browser.PostBack(new Dictionary<string, string> { { status, "0" }, { Site.Form + "btnApply", "Apply" } });
        Assert.Contains("alert('Custom Report Data updated successfully !');", browser.Html);
        var saved = Site.Query("SELECT FormId, Status FROM tblCustomClientData WHERE nClientId = " + client + " AND nFinYear = '2011-2012' ORDER BY FormId, TableName");
        Assert.Equal("0", saved.Select("FormId = '100100'")[0]["Status"]);
        // Form 100000 was left alone yet has a row with status 1, so Apply also saves forms that
        // were not changed.
        Assert.Equal("1", saved.Select("FormId = '100000'")[0]["Status"]);

        // Shown again from the client's settings; Reset drops a change not applied.
        html = browser.Get("Forms/CustomUserMaster.aspx");
        // The option marked selected in the reloaded page shows that the saved 0 is read back.
        Assert.Equal("0", Regex.Match(html, ">100100</span>.*?selected=\"selected\" value=\"(\\d)\"", RegexOptions.Singleline).Groups[1].Value);
        // Reset is posted with the drop-down changed to 1. The page reloads and the database still
        // holds 0.
        browser.PostBack(new Dictionary<string, string> { { status, "1" }, { Site.Form + "btnReset", "Reset" } });
        Assert.EndsWith("/Forms/CustomUserMaster.aspx", browser.Url);
        Assert.Equal("0", Site.Query("SELECT Status FROM tblCustomClientData WHERE nClientId = " + client + " AND FormId = '100100'").Rows[0][0]);
    }

    /// <summary>
    /// Saves the s610000 general information with a period of 2011-04-01 to 2012-03-31 and Actual
    /// rounding. The balance sheet type chooses the layout, as the vertical (100000) and horizontal
    /// (100010) tests show. It returns the service's reply.
    /// </summary>
    static string GeneralInformation(string typeOfBalanceSheet)
    {
        return Save("<Forms><s610000><CurrentYear><NameOfCompany>Rao Steels Ltd</NameOfCompany><DateOfStartOfReportingPeriod>2011-04-01</DateOfStartOfReportingPeriod>"
            + "<DateOfEndOfReportingPeriod>2012-03-31</DateOfEndOfReportingPeriod><TypeofBalancesheet>" + typeOfBalanceSheet + "</TypeofBalancesheet>"
            + "<LevelOfRoundingUsedInFinancialStatements>Actual</LevelOfRoundingUsedInFinancialStatements></CurrentYear></s610000></Forms>");
    }

    [Fact]
    public void TwoRowsOfOneFormKeepTheirOwnStatuses()
    {
        string client;
        var browser = Selected(out client);
        // "Details of goods" and "Details of raw materials consumed" are two rows of form 200300,
        // each with its own drop-down.
        string goods = Regex.Match(browser.Get("Forms/CustomUserMaster.aspx"), ">Details of goods</span>.*?name=\"([^\"]*ddlStatus)\"", RegexOptions.Singleline).Groups[1].Value;
        browser.PostBack(new Dictionary<string, string> { { goods, "0" }, { Site.Form + "btnApply", "Apply" } });
        string html = browser.Get("Forms/CustomUserMaster.aspx");
        Assert.Equal("0", Regex.Match(html, ">Details of goods</span>.*?selected=\"selected\" value=\"(\\d)\"", RegexOptions.Singleline).Groups[1].Value);
        Assert.Equal("1", Regex.Match(html, ">Details of raw materials consumed</span>.*?selected=\"selected\" value=\"(\\d)\"", RegexOptions.Singleline).Groups[1].Value);
        // The stored TableName is what tells the two rows of one FormId apart.
        Assert.Equal("tblMCA200300_DetailsOfGoods", Site.Query("SELECT TableName FROM tblCustomClientData WHERE FormId = '200300' AND Status = '0' AND nClientId = " + client).Rows[0][0]);
    }

    [Fact]
    public void DirectorsSentByTheServiceAreOnTheDirectorList()
    {
        string client;
        var browser = Selected(out client);
        // Both deletes run in one batch, signers first.
        Site.Query("DELETE FROM tblMCA630000_DetailsofDirectorsSigningBoardReport WHERE nClientId = " + client + "; DELETE FROM tblDirectorMaster WHERE nClientId = " + client);
        // {0} is the DIN and {1} the first name; the other fields are the same for both directors.
        string director = "<CurrentYear><din>{0}</din><directorfirstname>{1}</directorfirstname><directormiddlename/><directorlastname>Rao</directorlastname>"
            + "<dob/><qualification>CA</qualification><designation>Director</designation></CurrentYear>";
        Save("<Forms><sDirectorMaster>" + string.Format(director, "01234571", "Asha") + string.Format(director, "01234572", "Ravi") + "</sDirectorMaster></Forms>");
        browser.Get("Forms/DirectorMaster.aspx");
        Assert.Contains("<td>01234571</td>", browser.Html);
        // Finds the edit image button in the row showing the second director's DIN.
        string edit = Regex.Match(browser.Html, "<td>01234572</td>.*?name=\"([^\"]*\\$imgEdit)\"", RegexOptions.Singleline).Groups[1].Value;
        // An image button click posts its name with .x and .y coordinates; any values work.
        browser.PostBack(new Dictionary<string, string> { { edit + ".x", "3" }, { edit + ".y", "3" } });
        Assert.Contains("value=\"Ravi\"", browser.Html);
        // The DIN is posted unchanged with a new first name, so the director's row is updated.
        browser.PostBack(new Dictionary<string, string> { { Site.Form + "txtDIN", "01234572" }, { Site.Form + "txtFirstName", "Ravi Kumar" }, { Site.Form + "txtLastName", "Rao" }, { Site.Form + "btnSave", "Update" } });
        Assert.Contains("<td>Ravi Kumar</td>", browser.Html);
    }

    /// <summary>
    /// Sources are share capital 100 plus reserves 50, so 150. Applications are the given fixed
    /// assets plus net current assets 30; 120 balances the sheet and 110 does not. It returns both
    /// replies joined.
    /// </summary>
    static string BalanceSheet(string fixedAssets)
    {
        return GeneralInformation("Sources and application of funds [vertical format]")
            + Save("<Forms><s100000><CurrentYear><ShareCapital>100</ShareCapital><ReservesAndSurplus>50</ReservesAndSurplus><FixedAssets>" + fixedAssets + "</FixedAssets>"
            + "<NetCurrentAssets>30</NetCurrentAssets></CurrentYear></s100000></Forms>");
    }

    [Fact]
    public void ValidationBeforeAReportFindsAFigureThatBreaksARule()
    {
        string client;
        var browser = Selected(out client);
        // 110 + 30 = 140 against 150 of sources, which breaks the balance rule.
        BalanceSheet("110");
        browser.Get("Forms/frmExportExample.aspx");
        // The PDF button runs validation first; a failure lists form and message instead of giving
        // a file.
        browser.PostBack(new Dictionary<string, string> { { Site.Form + "btnPdfBS", "Balance Sheet (PDF)" } });
        Assert.Contains("<td>100000</td><td>Total sources of funds do not equal total application of funds</td>", browser.Html);
        // The calculated figures were refreshed first.
        var totals = Site.Query("SELECT TotalSourcesOfFunds, TotalApplicationOfFunds FROM tblMCA100000 WHERE nClientId = " + client + " AND sFinYear = '2011-2012'");
        // The stored totals show that the calculated fields were recomputed from the new figures
        // before the check.
        Assert.Equal("150.00 140.00", totals.Rows[0][0] + " " + totals.Rows[0][1]);
    }

    [Fact]
    public void ReportOfTheHorizontalBalanceSheetIsMade()
    {
        string client;
        var browser = Selected(out client);
        Site.Query("DELETE FROM tblMCA100010 WHERE nClientId = " + client);
        GeneralInformation("Total assets and liabilities [horizontal format]");
        Save("<Forms><s100010><CurrentYear><ShareCapital>100</ShareCapital><EquityAndLiabilities>100</EquityAndLiabilities><FixedAssets>100</FixedAssets><Assets>100</Assets></CurrentYear></s100010></Forms>");
        // A consolidated report: the general information is kept once a year, as standalone.
        Site.Query("UPDATE tblMCA100010 SET nIsConsolidate = 1 WHERE nClientId = " + client);
        // The third argument selects the consolidated view, so the export must still find general
        // information saved without that flag.
        Site.SelectYear(browser, "2011-2012", "1");
        Export(browser, "btnPdfBS", "Balance Sheet (PDF)");
    }

    /// <summary>The newest report of the client made in ~/attachments (PD_ or WD_), with the given extension.</summary>
    static string Report(string prefix, string client, string extension)
    {
        // Matches names such as PD_2011-2012…<client>-….pdf. Last() throws when no such file
        // exists, and ordering by write time picks the file from the latest export.
        return new DirectoryInfo(Path.Combine(SiteFixture.Root, "web", "attachments")).GetFiles(prefix + "2011-2012*" + client + "-*" + extension)
            .OrderBy(f => f.LastWriteTimeUtc).Last().FullName;
    }

    /// <summary>The text drawn by the client's newest PDF report: its content streams, inflated.</summary>
    static string PdfText(string client)
    {
        string text = "";
        byte[] pdf = File.ReadAllBytes(Report("PD_", client, ".pdf"));
        // Code page 28591 (ISO-8859-1) maps every byte to one char and back, so binary stream
        // bodies survive the string regex. The lazy match ends each body at its first endstream.
        foreach (Match stream in Regex.Matches(Encoding.GetEncoding(28591).GetString(pdf), "stream\r?\n(.*?)endstream", RegexOptions.Singleline))
        {
            // Skips the two-byte zlib header, because DeflateStream reads raw deflate data; the
            // length runs to the end of the body.
            var deflated = new DeflateStream(new MemoryStream(Encoding.GetEncoding(28591).GetBytes(stream.Groups[1].Value), 2, stream.Groups[1].Value.Length - 2), CompressionMode.Decompress);
            // The inflated operators of all pages are concatenated, so a phrase can be searched
            // across the whole report.
            text += new StreamReader(deflated, Encoding.GetEncoding(28591)).ReadToEnd();
        }
        return text;
    }

    /// <summary>Makes a report of the selected client and year with a button of the example page.</summary>
    static void Export(Browser browser, string button, string text)
    {
        browser.Get("Forms/frmExportExample.aspx");
        browser.PostBack(new Dictionary<string, string> { { Site.Form + button, text } });
        // A PDF begins with "%PDF-" and a docx, being a zip archive, with "PK". The check assumes
        // every non-PDF button gives Word.
        Assert.StartsWith(button.StartsWith("btnPdf") ? "%PDF-" : "PK", browser.Html);
    }

    /// <summary>The nodes of the client's newest Word report's document part that the XPath (prefix w) selects.</summary>
    static XmlNodeList Word(string client, string xpath)
    {
        var document = new XmlDocument();
        // Disposing the archive also closes the entry stream after Load has read it.
        using (var docx = ZipFile.OpenRead(Report("WD_", client, ".docx")))
            document.Load(docx.GetEntry("word/document.xml").Open());
        var names = new XmlNamespaceManager(document.NameTable);
        // Without binding the prefix w to the WordprocessingML namespace, XPaths such as //w:p
        // would match nothing.
        names.AddNamespace("w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        return document.SelectNodes(xpath, names);
    }

    [Fact]
    public void PdfAndWordReportsAreMadeFromTheSavedFigures()
    {
        string client;
        var browser = Selected(out client);
        // The exports write into ~/attachments, which the message page makes.
        browser.Get("forms/Mesage.aspx?MessageId=AccessPermission");
        // Posting __EVENTTARGET triggers the link's server-side click as a browser's postback
        // script would.
        browser.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", Site.Form + "lnkPermission" } });
        BalanceSheet("120");

        Export(browser, "btnPdfBS", "Balance Sheet (PDF)");
        string text = PdfText(client);
        // Text in PDF content streams is written as parenthesised string literals, so the expected
        // phrases include the brackets.
        Assert.Contains("(Standalone Balance Sheet for period 01/04/2011 to 31/03/2012)", text);
        Assert.Contains("(Balance sheet [Abstract])", text);
        Assert.Contains("(150.00)", text);

        Export(browser, "btnDocxBS", "Balance Sheet (Word)");
        using (var docx = ZipFile.OpenRead(Report("WD_", client, ".docx")))
        {
            Assert.NotNull(docx.GetEntry("[Content_Types].xml"));
            Assert.Contains("TableGrid", new StreamReader(docx.GetEntry("word/styles.xml").Open()).ReadToEnd());
            var document = new XmlDocument();
            document.Load(docx.GetEntry("word/document.xml").Open());
            Assert.Contains("Standalone Balance Sheet for period 01/04/2011 to 31/03/2012", document.InnerText);
            // Removing double spaces joins the label and its figure so that one Contains can check
            // both.
            Assert.Contains("Total sources of funds150.00", document.InnerText.Replace("  ", ""));
        }
    }

    [Fact]
    public void ReportOfAnEarlierYearShowsThatYearsPeriodAndRounding()
    {
        string client;
        var browser = Selected(out client);
        BalanceSheet("120");
        // The general information of the year after, with its own period and rounding.
        Site.Query("INSERT INTO tblMCA610000 (uCompID, nClientId, sFinYear, DateOfStartOfReportingPeriod, DateOfEndOfReportingPeriod, LevelOfRoundingUsedInFinancialStatements) "
            + "SELECT uCompID, nClientId, '2012-2013', '2012-04-01', '2013-03-31', 'Thousands' FROM tblMCA610000 WHERE nClientId = " + client);
        Export(browser, "btnPdfBS", "Balance Sheet (PDF)");
        string text = PdfText(client);
        Assert.Contains("(Standalone Balance Sheet for period 01/04/2011 to 31/03/2012)", text);
        Assert.Contains("(Unless otherwise specified, all Amount values are in Actual of INR)", text);
        Export(browser, "btnDocxBS", "Balance Sheet (Word)");
        Assert.Equal(1, Word(client, "//w:p[.='Standalone Balance Sheet for period 01/04/2011 to 31/03/2012']").Count);
        // No paragraph mentions Thousands, so the later year's rounding was not used.
        Assert.Equal(0, Word(client, "//w:p[contains(., 'Thousands of INR')]").Count);
    }

    [Fact]
    public void DecimalFiguresAndEveryTableOfAFormOfManyRowsAreInTheReports()
    {
        string client;
        var browser = Selected(out client);
        GeneralInformation("Sources and application of funds [vertical format]");
        Save("<Forms><s100000><CurrentYear><ShareCapital>100</ShareCapital><ReservesAndSurplus>50</ReservesAndSurplus><LoanFunds FootNote=\"none taken\">0</LoanFunds>"
            + "<FixedAssets>120</FixedAssets><NetCurrentAssets>30</NetCurrentAssets></CurrentYear></s100000></Forms>");
        // Seven rows with values "10" to "70": n followed by a literal 0.
        Save("<Forms><s100100_DetailsOfEveryClassOfShareCapital>" + string.Concat(Enumerable.Range(1, 7).Select(n => "<CurrentYear><ClassOfShareCapital>Class " + n
            + "</ClassOfShareCapital><ValueOfSharesIssued>" + n + "0</ValueOfSharesIssued></CurrentYear>")) + "</s100100_DetailsOfEveryClassOfShareCapital></Forms>");
        // Two of the figures are shown as Decimal, whose labels have no unit of their own.
        Site.Query("UPDATE tblMCAStracture SET DataType = 'Decimal' WHERE FieldName IN ('LoanFunds', 'ValueOfSharesIssued')");
        try
        {
            Export(browser, "btnPdfBS", "Balance Sheet (PDF)");
            // Seven rows make three tables of the form, each under the form's title.
            Assert.Equal(3, Regex.Matches(PdfText(client), Regex.Escape("(Details of every class of share capital [Abstract])")).Count);
            Export(browser, "btnDocxBS", "Balance Sheet (Word)");
            Assert.Equal(3, Word(client, "//w:p[.='Details of every class of share capital [Abstract]']").Count);
            // Every table cell has at least one paragraph, including cells left empty.
            Assert.Equal(0, Word(client, "//w:tc[not(w:p)]").Count);
            // The zero LoanFunds figure with its footnote is shown as "[F-1]" plus two spaces and
            // "0.00".
            Assert.Equal(1, Word(client, "//w:p[.='[F-1]  0.00']").Count);
        }
        finally
        {
            Site.Query("UPDATE tblMCAStracture SET DataType = 'Monetary' WHERE FieldName IN ('LoanFunds', 'ValueOfSharesIssued')");
        }
    }

    [Fact]
    public void FootnotesAfterATextualInformationKeepTheirNumbers()
    {
        string client;
        var browser = Selected(out client);
        GeneralInformation("Sources and application of funds [vertical format]");
        Save("<Forms><s100000><CurrentYear><ShareCapital FootNote=\"issued at par\">100</ShareCapital><ReservesAndSurplus>50</ReservesAndSurplus>"
            + "<FixedAssets FootNote=\"at cost\">120</FixedAssets><NetCurrentAssets>30</NetCurrentAssets></CurrentYear></s100000></Forms>");
        // Adds a textual note to ShareCapital, which comes before FixedAssets in the report.
        Call("SetTextBlock", Signed() + "<sXMLData>" + SecurityElement.Escape("<Forms><s100000><CurrentYear><ShareCapital>Issued and paid up</ShareCapital></CurrentYear></s100000></Forms>") + "</sXMLData>");
        Export(browser, "btnPdfBS", "Balance Sheet (PDF)");
        string text = PdfText(client);
        // FixedAssets' figure carries marker F-1, and its note is listed as "1. at cost".
        Assert.Contains("([F-1] 120.00)", text);
        Assert.Contains("(1. at cost)", text);
        Export(browser, "btnDocxBS", "Balance Sheet (Word)");
        Assert.Equal(1, Word(client, "//w:p[.='1. at cost']").Count);
        // The label under the textual information's heading is double spaced, as asked.
        Assert.Equal("480", Word(client, "//w:p[w:pPr/w:jc/@w:val='center'][normalize-space(.)='Share capital']/w:pPr/w:spacing/@w:line")[0].Value);
    }
}

using System.Net.Http;
using System.Security;
using System.Text;
using System.Xml;
using Xunit;

/// <summary>The Excel add-in's web service, report settings, validation and the two exports.</summary>
[Collection("site")]
public class FinancialStatementsTests
{
    const string Cin = "U27100MH2011PLC120012";
    const string Year = "<sFinyear>2011-2012</sFinyear><sIsConsolidate>0</sIsConsolidate>";

    /// <summary>The firm with this test's own client, with no figures yet; gives its nClientId.</summary>
    static string Client()
    {
        Site.Registered();
        if (Site.Query("SELECT nClientId FROM tblClientMaster WHERE sCIN = '" + Cin + "'").Rows.Count == 0)
            Site.Query("INSERT INTO tblClientMaster (uCompID, sClientCode, sCIN, sCompanyName) SELECT uCompID, 'FS12', '" + Cin + "', 'Rao Steels Ltd' FROM tblCompany");
        string id = Site.Query("SELECT nClientId FROM tblClientMaster WHERE sCIN = '" + Cin + "'").Rows[0][0].ToString();
        foreach (var table in new[] { "tblMCA610000", "tblMCA100000", "tblMCA100100_DetailsOfEveryClassOfShareCapital", "tblMCA401000_DetailsOfRelatedPartyTransactions",
            "tblMCA401000_Detailsofamountandnatureofrelatedpartytransactions", "tblMCAFootNote", "tblMCATextBlock" })
            Site.Query("DELETE FROM " + table + " WHERE nClientId = " + id);
        return id;
    }

    /// <summary>Calls a method of ~/wsExcelImport.asmx over SOAP 1.1, as the Excel add-in does.</summary>
    static string Call(string method, string parameters)
    {
        string envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
            + "<" + method + " xmlns=\"http://tempuri.org/\">" + parameters + "</" + method + "></soap:Body></soap:Envelope>";
        var content = new StringContent(envelope, Encoding.UTF8, "text/xml");
        content.Headers.Add("SOAPAction", "\"http://tempuri.org/" + method + "\"");
        string answer = new HttpClient().PostAsync(SiteFixture.BaseUrl + "wsExcelImport.asmx", content).Result.Content.ReadAsStringAsync().Result;
        var xml = new XmlDocument();
        xml.LoadXml(answer);
        return xml.GetElementsByTagName(method + "Result")[0].InnerText;
    }

    static string Signed(string password = Site.Password, string cin = Cin)
    {
        return "<Compid>GALNELIO</Compid><Username>Administrator</Username><Psw>" + SecurityElement.Escape(password) + "</Psw><sCIN>" + cin + "</sCIN>" + Year;
    }

    static string Save(string forms, string password = Site.Password, string cin = Cin)
    {
        return Call("SaveRecord", Signed(password, cin) + "<sXMLData>" + SecurityElement.Escape(forms) + "</sXMLData>");
    }

    [Fact]
    public void ExcelServiceSavesSheetsAndGivesThemBack()
    {
        string client = Client();
        Assert.Equal("GALNELIO", Call("GetCompanyId", ""));

        Assert.Equal("<msgbox>Save TableName : tblMCA100000 </msgbox>", Save("<Forms><s100000><CurrentYear><ShareCapital FootNote=\"fully paid\">100</ShareCapital><FixedAssets>80</FixedAssets></CurrentYear>"
            + "<PreviousYear><ShareCapital>90</ShareCapital></PreviousYear></s100000></Forms>"));
        // Saved again, the year's row is updated, not added.
        Save("<Forms><s100000><CurrentYear><ShareCapital FootNote=\"fully paid\">120</ShareCapital><FixedAssets>80</FixedAssets></CurrentYear></s100000></Forms>");
        var rows = Site.Query("SELECT sFinYear, ShareCapital FROM tblMCA100000 WHERE nClientId = " + client + " ORDER BY sFinYear");
        Assert.Equal(2, rows.Rows.Count);
        Assert.Equal("2010-2011 90.00 2011-2012 120.00", rows.Rows[0][0] + " " + rows.Rows[0][1] + " " + rows.Rows[1][0] + " " + rows.Rows[1][1]);

        Save("<Forms><s100100_DetailsOfEveryClassOfShareCapital><CurrentYear><ClassOfShareCapital>Equity</ClassOfShareCapital><NumberOfSharesAuthorised>1000</NumberOfSharesAuthorised></CurrentYear>"
            + "<CurrentYear><ClassOfShareCapital>Preference</ClassOfShareCapital></CurrentYear></s100100_DetailsOfEveryClassOfShareCapital></Forms>");
        Assert.StartsWith("<msgbox>Save Record", Save("<Forms><s401000_DetailsOfRelatedPartyTransactions><CurrentYear><NameOfRelatedParty>Rao Traders</NameOfRelatedParty>"
            + "<OutstandingBalancesForRelatedPartyTransaction>25</OutstandingBalancesForRelatedPartyTransaction><NestedValue>Sale of goods|40!Rent|5</NestedValue></CurrentYear></s401000_DetailsOfRelatedPartyTransactions></Forms>"));
        Assert.Equal(2, Site.Query("SELECT a.nId FROM tblMCA401000_Detailsofamountandnatureofrelatedpartytransactions a JOIN tblMCA401000_DetailsOfRelatedPartyTransactions r ON r.nId = a.nMasterId WHERE r.NameOfRelatedParty = 'Rao Traders' AND r.nClientId = " + client).Rows.Count);

        var forms = new XmlDocument();
        forms.LoadXml(Call("GetRecordNew", Signed() + "<sSheetName>ALL</sSheetName>"));
        Assert.Equal("120.00", forms.SelectSingleNode("/Forms/s100000/CurrentYear/ShareCapital").InnerText);
        Assert.Equal("fully paid", forms.SelectSingleNode("/Forms/s100000/CurrentYear/ShareCapital/@FootNote").Value);
        Assert.Equal("90.00", forms.SelectSingleNode("/Forms/s100000/PreviousYear/ShareCapital").InnerText);
        Assert.Equal("Equity,Preference", string.Join(",", new[] { forms.SelectNodes("/Forms/s100100_DetailsOfEveryClassOfShareCapital/CurrentYear/classofsharecapital")[0].InnerText, forms.SelectNodes("/Forms/s100100_DetailsOfEveryClassOfShareCapital/CurrentYear/classofsharecapital")[1].InnerText }));
        Assert.Equal("Sale of goods|40.00!Rent|5.00", forms.SelectSingleNode("/Forms/s401000_DetailsOfRelatedPartyTransactions/CurrentYear/nestedvalue").InnerText);
    }

    [Fact]
    public void ExcelServiceRefusesAWrongPasswordAnUnknownCinAndSheet()
    {
        Client();
        Assert.Equal("<auth>Invalid UserName / Password</auth>", Save("<Forms/>", "wrong"));
        Assert.Equal("<auth>Invalid CIN Number</auth>", Save("<Forms/>", Site.Password, "U00000XX0000XXX000000"));
        Assert.Equal("<msgbox>Forms Name Not Match in database  </msgbox>", Save("<Forms><s999999><CurrentYear/></s999999></Forms>"));
    }

    [Fact]
    public void TextBlockIsSavedAndGivenBack()
    {
        Client();
        string set = Call("SetTextBlock", Signed() + "<sXMLData>" + SecurityElement.Escape("<Forms><s100000><CurrentYear><ShareCapital>Issued and paid up</ShareCapital></CurrentYear></s100000></Forms>") + "</sXMLData>");
        Assert.Equal("<msgbox>save Record</msgbox>", set);
        var forms = new XmlDocument();
        forms.LoadXml(Call("GetTextBlock", Signed() + "<sSheetName>100000</sSheetName>"));
        Assert.StartsWith("Issued and paid up", forms.SelectSingleNode("/Forms/s100000/CurrentYear/ShareCapital").InnerText);
    }
}

/*
 * Builds a PDF of a client's financial statements for one financial year and saves it in the
 * site's attachments folder. CreatePDF reads the client master row and a parent-child exclusion
 * list, keeps CINNo, LR and ParentChildList in fields, opens an A4 document and sends each table
 * named by spCustomReportlist to one of two SheetWrite overloads. One overload prints a
 * stored-procedure result as a label column with current-year and previous-year values, plus
 * footnotes and HTML text blocks, through CreateTable. The other pivots structure rows against
 * data rows and prints a current-year grid and then a previous-year grid through
 * CreateTableTupple, three record columns at a time. HtmlText, HtmlTable and WriteHTML turn stored
 * HTML into simple markup and then into PDF elements for the text blocks.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.html.simpleparser;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Security.AccessControl;
using System.Security.Principal;

/// <summary>
/// The fields are given real values only inside CreatePDF and are read by the sheet writers it
/// calls. Calls on one instance therefore must not overlap, because each CreatePDF run overwrites
/// the values the previous run is still using.
/// </summary>
public class clsPDFExport
{
    /// <summary>
    /// Holds the first cell returned by spMCAPreChildExe. It is pasted into a SQL "nID not in(...)"
    /// clause, so it must be a valid SQL value list or empty; an empty value means no structure
    /// rows are excluded.
    /// </summary>
    private string ParentChildList = "";
    private string CINNo = "";
    /// <summary>
    /// Read from LevelOfRoundingUsedInFinancialStatements and inserted into every "Unless otherwise
    /// specified, all Amount values are in ... of INR" line.
    /// </summary>
    private string LR = "";
    clsDBOperation objMain = new clsDBOperation();

    public clsPDFExport()
    {
    }

    /// <summary>
    /// Returns the saved file's name and a display name joined by '*', or an empty string when no
    /// client master row matches. In that case no file is created.
    /// </summary>
    public string CreatePDF(string CompID, string ClientId, string FinYear, string IsConsolidated, string RepType)
    {
        string FileName = "";

        // Only FinYear goes in as a real parameter. ClientId and CompID are placed inside quoted
        // literals after SqlText doubles their single quotes.
        Hashtable Year = new Hashtable();
        Year.Add("FinYear", FinYear);
        // The LEFT JOIN still returns the master row when there is no tblMCA610000 row for the
        // year. The joined columns are then DBNull, ToString gives "", and XlsDate turns the
        // missing dates into "". Rows are sorted by sFinYear descending, and only row 0 is used.
        System.Data.DataSet Dsmast = objMain.GetDataSet("select * from dbo.vwclientmaster CM LEFT join dbo.tblMCA610000 GM on CM.nClientId =GM.nClientId AND CM.uCompID=GM.uCompID AND GM.sFinYear=@FinYear WHERE CM.nClientId='" + SqlText(ClientId) + "' AND CM.uCompID='" + SqlText(CompID) + "' ORDER BY sFinYear desc ", System.Data.CommandType.Text, Year);
        if (Dsmast.Tables[0].Rows.Count == 0)
        {
            return "";
        }
        string TypeofCashFlowStatement = Dsmast.Tables[0].Rows[0]["TypeofCashFlowStatement"].ToString();
        string TypeofBalancesheet = Dsmast.Tables[0].Rows[0]["TypeofBalancesheet"].ToString();
        string TypeOfIncomeStatement = Dsmast.Tables[0].Rows[0]["TypeOfIncomeStatement"].ToString();
        string CompanyName = Dsmast.Tables[0].Rows[0]["sCompanyName"].ToString();
        string StartDate = XlsDate(Dsmast.Tables[0].Rows[0]["DateOfStartOfReportingPeriod"].ToString());
        string EndDate = XlsDate(Dsmast.Tables[0].Rows[0]["DateOfEndOfReportingPeriod"].ToString());
        LR = Dsmast.Tables[0].Rows[0]["LevelOfRoundingUsedInFinancialStatements"].ToString();
        CINNo = Dsmast.Tables[0].Rows[0]["sCIN"].ToString();
        // FinYear is expected in the form "2016-2017", and Substring(5, 4) takes the second year.
        // For example, RepType "BS", FinYear "2016-2017" and IsConsolidated "0" give
        // "BS_2017_STD_" + CINNo + ".pdf". Any IsConsolidated value other than "0" gives "CON".
        FileName = RepType + "_" + FinYear.Substring(5, 4) + "_" + (IsConsolidated == "0" ? "STD" : "CON") + "_" +CINNo+ ".pdf";
        Hashtable List = new Hashtable();
        List.Clear();
        List.Add("Action", "Report");
        // new Guid throws FormatException when CompID is not a GUID string. That happens here,
        // after the master lookup has already succeeded.
        List.Add("CompID", new Guid(CompID));
        List.Add("ClientId", ClientId);
        List.Add("FinYear", FinYear);
        List.Add("nIsConsolidate", IsConsolidated);
        // If the procedure returns no rows, ParentChildList is reset to "" so that a value left by
        // an earlier call on the same instance is not reused.
        DataTable dtpreadd = objMain.GetDataTable("spMCAPreChildExe", System.Data.CommandType.StoredProcedure, List);
        if (dtpreadd.Rows.Count > 0)
        {
            ParentChildList = dtpreadd.Rows[0][0].ToString();
        }
        else
        {
            ParentChildList = "";
        }

        string AttBase = HttpContext.Current.Server.MapPath("~/attachments");
        // The stored name joins FinYear, CompID, ClientId and the current time. The time comes
        // from DateTime.Now.ToString(), which depends on the culture, and ':' and '/' are replaced
        // with '-' so it can appear in a file name.
        string AttDir = AttBase + "\\PD_" + FinYear + CompID + ClientId + "-" + DateTime.Now.ToString().Replace(":", "-").Replace("/", "-") + ".pdf";
        // The full path's directory must be exactly the attachments folder. If FinYear, CompID or
        // ClientId contain path separators or ".." segments, the resolved directory differs and
        // ArgumentException is thrown before any file is opened.
        if (!string.Equals(Path.GetDirectoryName(Path.GetFullPath(AttDir)), Path.GetFullPath(AttBase).TrimEnd('\\'), StringComparison.OrdinalIgnoreCase))
        {
            throw new ArgumentException("FinYear or ClientId does not form a valid attachment file name.");
        }
        // FileMode.Create replaces any existing file with the same name. The writer below is bound
        // to this stream, and document.Close at the end finishes the PDF.
        System.IO.FileStream fs = new System.IO.FileStream(AttDir, System.IO.FileMode.Create);
        // A4 page with margins of 50 left, 30 right, 50 top and 50 bottom, in the constructor
        // order iTextSharp uses.
        iTextSharp.text.Document document = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4, 50, 30, 50, 50);
        PdfWriter writer = PdfWriter.GetInstance(document, fs);

        // The document-information fields are set before Open. Every Add call below needs the
        // document to be open.
        document.AddTitle("Example Publisher");
        document.AddSubject("eXBace");
        document.AddCreator("Example Publisher");
        document.AddAuthor("Jane Doe");
        document.AddKeywords("eXBace");
        document.AddProducer();

        document.Open();

        // The five-argument FormatParagraph sets SpacingAfter to 0 and passes -1 for
        // SpacingBefore, which leaves the paragraph's default spacing before.
        document.Add(FormatParagraph(CompanyName, true, Element.ALIGN_CENTER, 10f, 0f));
        document.Add(FormatParagraph(CINNo, false, Element.ALIGN_CENTER, 9f, 0f));
        // The subtitle paragraph passes -1 for SpacingAfter, which keeps the default, and 0 for
        // SpacingBefore. For example, "0" and "PL" give "Standalone Profit and Loss Statement for
        // period <start> to <end>".
        document.Add(FormatParagraph((IsConsolidated == "0" ? "Standalone" : "Consolidate") + (RepType == "BS" ? " Balance Sheet" : " Profit and Loss Statement") + " for period " + StartDate + " to " + EndDate, false, Element.ALIGN_CENTER, 8f, -1f, 0f));

        // The Hashtable is cleared before reuse because Hashtable.Add throws on duplicate keys,
        // and FinYear and ClientId are added again.
        List.Clear();
        List.Add("ReportType", RepType);
        List.Add("CompId", new Guid(CompID));
        List.Add("ClientId", ClientId);
        List.Add("FinYear", FinYear);
        List.Add("IsConsolidated", IsConsolidated);
        // Each row names a TableName and FormID to print. When the procedure returns no rows,
        // nothing after the three heading lines is written, not even the 610000 sheet.
        DataSet CustomReportList = objMain.GetDataSet("spCustomReportlist", System.Data.CommandType.StoredProcedure, List);
        if (CustomReportList.Tables[0].Rows.Count > 0)
        {
            // The 610000 sheet is always printed first, on the same page as the heading, through
            // the spDocExport layout.
            SheetWrite("tblMCA610000", "610000", document, CompID, ClientId, FinYear, IsConsolidated, false);
            
            #region 610000 DPIU
            if (RepType == "PL")
            {
                // For profit and loss reports, the principal products table follows on a new page
                // in the multi-record layout, for the current year and then the previous year.
                SheetWrite("tblMCA610000_DisclosureOfPrincipalProductOrServicesAbstract", "610000", document, CompID, ClientId, FinYear, IsConsolidated, true,true);
            }
            #endregion
            for (int i = 0; i <= CustomReportList.Tables[0].Rows.Count - 1; i++)
            {
                // Both 610000 tables were already printed above and are skipped when they appear
                // again in the list.
                if (CustomReportList.Tables[0].Rows[i]["TableName"].ToString() != "tblMCA610000_DisclosureOfPrincipalProductOrServicesAbstract" && CustomReportList.Tables[0].Rows[i]["TableName"].ToString() != "tblMCA610000")
                {
                    // The tables named here hold several records per year. They use the
                    // nine-argument SheetWrite, which prints each record as a numbered column.
                    if (CustomReportList.Tables[0].Rows[i]["TableName"].ToString() == "tblMCA100100_DetailsOfEveryClassOfShareCapital" || CustomReportList.Tables[0].Rows[i]["TableName"].ToString() == "tblMCA101600_DetailsOfEveryClassOfShareCapitalIssuedDuringPeriod" || CustomReportList.Tables[0].Rows[i]["TableName"].ToString() == "tblMCA101600_DetailsOfEveryClassOfDebenture" ||
                       CustomReportList.Tables[0].Rows[i]["TableName"].ToString() == "tblMCA200300_DetailsOfGoods" || CustomReportList.Tables[0].Rows[i]["TableName"].ToString() == "tblMCA200300_DetailsOfRawMaterialsConsumed" || CustomReportList.Tables[0].Rows[i]["TableName"].ToString() == "tblMCA400700_DetailsOfAmalgamation" || CustomReportList.Tables[0].Rows[i]["TableName"].ToString() == "tblMCA400900_DetailsOfPrimarySegments" ||
                       CustomReportList.Tables[0].Rows[i]["TableName"].ToString() == "tblMCA400900_DetailsOfSecondarySegments" || CustomReportList.Tables[0].Rows[i]["TableName"].ToString() == "tblMCA401000_DetailsOfRelatedPartyTransactions" || CustomReportList.Tables[0].Rows[i]["TableName"].ToString() == "vwDetailsofamountandnatureofrelatedpartytransactions" ||
                       CustomReportList.Tables[0].Rows[i]["TableName"].ToString() == "tblMCA401300_DetailsOfSubsidiaries" || CustomReportList.Tables[0].Rows[i]["TableName"].ToString() == "tblMCA401500_DetailsOfInvestmentsInAssociates" || CustomReportList.Tables[0].Rows[i]["TableName"].ToString() == "tblMCA401600_DetailsOfInvestmentsInJointVentures" || CustomReportList.Tables[0].Rows[i]["TableName"].ToString() == "tblMCA402100_DetailsOfBalancesWithForeignBanks" ||
                       CustomReportList.Tables[0].Rows[i]["TableName"].ToString() == "tblMCA402200_DetailsOfAmountsDueToMicroSmallMediumEnterprises" || CustomReportList.Tables[0].Rows[i]["TableName"].ToString() == "tblMCA402500_AcquisitionAndDisposalOfCurrentInvestments" || CustomReportList.Tables[0].Rows[i]["TableName"].ToString() == "vwAuditor" || CustomReportList.Tables[0].Rows[i]["TableName"].ToString() == "vwDirector630000" || CustomReportList.Tables[0].Rows[i]["TableName"].ToString() == "vwDirector640000" || CustomReportList.Tables[0].Rows[i]["TableName"].ToString() == "tblMCA640000_DetailsOfManagerSigningBalanceSheet" ||
                       CustomReportList.Tables[0].Rows[i]["TableName"].ToString() == "vwDirector402300")
                    {
                        SheetWrite(CustomReportList.Tables[0].Rows[i]["TableName"].ToString(), CustomReportList.Tables[0].Rows[i]["FormID"].ToString(), document, CompID, ClientId, FinYear, IsConsolidated, true, true);
                    }
                    else if (CustomReportList.Tables[0].Rows[i]["TableName"].ToString() == "tblMCA200000" || CustomReportList.Tables[0].Rows[i]["TableName"].ToString() == "tblMCA200010")
                    {
                        // Only one income statement table is printed. tblMCA200000 is used when
                        // TypeOfIncomeStatement is "main" in any letter case, and tblMCA200010 is
                        // used for any other value, including an empty one.
                        if (CustomReportList.Tables[0].Rows[i]["TableName"].ToString() == "tblMCA200000" && TypeOfIncomeStatement.ToLower() == "main")
                        {
                            SheetWrite(CustomReportList.Tables[0].Rows[i]["TableName"].ToString(), CustomReportList.Tables[0].Rows[i]["FormID"].ToString(), document, CompID, ClientId, FinYear, IsConsolidated, true);
                        }
                        else if (CustomReportList.Tables[0].Rows[i]["TableName"].ToString() == "tblMCA200010" && TypeOfIncomeStatement.ToLower() != "main")
                        {
                            SheetWrite(CustomReportList.Tables[0].Rows[i]["TableName"].ToString(), CustomReportList.Tables[0].Rows[i]["FormID"].ToString(), document, CompID, ClientId, FinYear, IsConsolidated, true);
                        }
                    }
                    else if (CustomReportList.Tables[0].Rows[i]["TableName"].ToString() == "tblMCA100000" || CustomReportList.Tables[0].Rows[i]["TableName"].ToString() == "tblMCA100010")
                    {
                        // The balance sheet table is chosen by exact text, ignoring case. If
                        // TypeofBalancesheet matches neither of the two formats, neither
                        // tblMCA100000 nor tblMCA100010 is printed.
                        if (CustomReportList.Tables[0].Rows[i]["TableName"].ToString() == "tblMCA100000" && TypeofBalancesheet.ToLower() == "sources and application of funds [vertical format]")
                        {
                            SheetWrite(CustomReportList.Tables[0].Rows[i]["TableName"].ToString(), CustomReportList.Tables[0].Rows[i]["FormID"].ToString(), document, CompID, ClientId, FinYear, IsConsolidated, true);
                        }
                        else if (CustomReportList.Tables[0].Rows[i]["TableName"].ToString() == "tblMCA100010" && TypeofBalancesheet.ToLower() == "total assets and liabilities [horizontal format]")
                        {
                            SheetWrite(CustomReportList.Tables[0].Rows[i]["TableName"].ToString(), CustomReportList.Tables[0].Rows[i]["FormID"].ToString(), document, CompID, ClientId, FinYear, IsConsolidated, true);
                        }
                    }
                    else if (CustomReportList.Tables[0].Rows[i]["TableName"].ToString() == "tblMCA300000" || CustomReportList.Tables[0].Rows[i]["TableName"].ToString() == "tblMCA300010")
                    {
                        // The cash flow comparison is case-sensitive. Only the exact text "Direct
                        // Method" selects tblMCA300010; any other value, including an empty one,
                        // selects tblMCA300000.
                        if (CustomReportList.Tables[0].Rows[i]["TableName"].ToString() == "tblMCA300010" && TypeofCashFlowStatement == "Direct Method")
                        {
                            SheetWrite(CustomReportList.Tables[0].Rows[i]["TableName"].ToString(), CustomReportList.Tables[0].Rows[i]["FormID"].ToString(), document, CompID, ClientId, FinYear, IsConsolidated, true);
                        }
                        else if (CustomReportList.Tables[0].Rows[i]["TableName"].ToString() == "tblMCA300000" && TypeofCashFlowStatement != "Direct Method")
                        {
                            SheetWrite(CustomReportList.Tables[0].Rows[i]["TableName"].ToString(), CustomReportList.Tables[0].Rows[i]["FormID"].ToString(), document, CompID, ClientId, FinYear, IsConsolidated, true);
                        }
                    }
                    else
                    {
                        // Every other table uses the two-year layout built from spDocExport.
                        SheetWrite(CustomReportList.Tables[0].Rows[i]["TableName"].ToString(), CustomReportList.Tables[0].Rows[i]["FormID"].ToString(), document, CompID, ClientId, FinYear, IsConsolidated, true);
                    }
                }
            }
        }

        document.Close();

        // Example result: "PD_2016-2017" + CompID + ClientId +
        // "-<time>.pdf*BS_2017_STD_<CIN>.pdf". The part before '*' is the name on disk, and the
        // part after it is the one built from the report type, year and CIN.
        return System.IO.Path.GetFileName(AttDir) + "*" + FileName;
    }

    /// <summary>
    /// Asks spDocExport for one table laid out as rows of label, current value and previous value,
    /// and prints it with CreateTable. Row 0 of the result supplies the section title and is
    /// skipped in the table body.
    /// </summary>
    protected void SheetWrite(string TableName, string FormName, Document document, string CompID, string ClientId, string FinYear, string IsConsolidated, bool BeforePageBreak)
    {
        Hashtable List = new Hashtable();
        List.Clear();
        List.Add("uCompID", CompID);
        List.Add("nClientId", ClientId);
        List.Add("sCYear", FinYear);
        List.Add("ParentChildList", ParentChildList.Trim());
        // Form 610000 is always requested with nIsConsolidate 0, so the consolidated report shows
        // the standalone 610000 data.
        if (FormName == "610000")
        {
            List.Add("nIsConsolidate", 0);
        }
        else
        {
            List.Add("nIsConsolidate", IsConsolidated);
        }
        List.Add("FormName", FormName);
        List.Add("Tablename", TableName);
        DataSet dstable = objMain.GetDataSet("spDocExport", System.Data.CommandType.StoredProcedure, List);
        // More than one row is required because row 0 is only the title. A result holding just the
        // title prints nothing, and no page break is added.
        if (dstable.Tables[0].Rows.Count > 1)
        {
            if (BeforePageBreak)
            {
                document.NewPage();
            }
            document.Add(FormatParagraph(dstable.Tables[0].Rows[0][0].ToString(), true, Element.ALIGN_CENTER, 8f, -1f));
            // An empty paragraph with 2 points of spacing after it acts as a small gap under the
            // title.
            document.Add(FormatParagraph("", false, Element.ALIGN_CENTER, 8f, 2f));
            document.Add(FormatParagraph("Unless otherwise specified, all Amount values are in " + LR + " of INR", false, Element.ALIGN_RIGHT, 8f, 2f));
            // The column layout CreateTable expects is: 0 label, 1 and 2 values, 3 and 4
            // footnotes, 5 and 6 HTML text, the second-to-last column the data type, and the last
            // column the flag that shades a row.
            CreateTable(document, dstable.Tables[0], false, true);
        }
    }

    /// <summary>
    /// Prints a multi-record table twice, first for FinYear and then for the year before it. Each
    /// structure row from tblMCAStracture becomes a line, and each data record becomes a numbered
    /// column. If the current year has no records, nothing at all is printed, including the
    /// previous year.
    /// </summary>
    protected void SheetWrite(string TableName, string FormName, iTextSharp.text.Document document, string CompID, string ClientId, string FinYear, string IsConsolidated, bool BeforePageBreak, bool IsTupple)
    {

        // FinYear is placed inside a quoted literal after SqlText escapes it. ClientId, CompID and
        // IsConsolidated are handled the same way in the query below.
        string FinYearCon = " sFinYear='" + SqlText(FinYear) + "' ";
        string PCL = "";
        if (ParentChildList != "")
        {
            // Structure rows whose nID appears in ParentChildList are left out of both the
            // current-year and the previous-year layout.
            PCL = " and  nID not in(" + ParentChildList + ") ";
        }
        DataSet dsT = objMain.GetDataSet("select * from dbo." + TableName + " WHERE nIsConsolidate ='" + SqlText(IsConsolidated) + "' and nClientId='" + SqlText(ClientId) + "' AND uCompID='" + SqlText(CompID) + "' AND " + FinYearCon + " order by sFinYear desc,nID");
        if (dsT.Tables[0].Rows.Count == 0)
        {
            return;
        }
        // The select returns seven columns: Label, FieldName, an empty DisplayinReport flag,
        // Abstract, a computed Level, DataType and CalculatedField. Row 0 supplies the section
        // title.
        DataSet dsS = objMain.GetDataSet("select Label,FieldName,'' as DisplayinReport,Abstract,CHARINDEX(left(ltrim(label),1),label,0)/2 'Level' ,DataType,CalculatedField from dbo.tblMCAStracture where FormName='" + SqlText(FormName) + "' and TableName='" + SqlText(TableName) + "' " + PCL + " order by nID");
        // Records the seven select columns before any are added, so value column c for record c
        // lands at index c + 7.
        int sCol = dsS.Tables[0].Columns.Count; 
        if (BeforePageBreak)
        {
            document.NewPage();
        }
        document.Add(FormatParagraph(dsS.Tables[0].Rows[0][0].ToString(), true, Element.ALIGN_CENTER, 8f, -1f));
        document.Add(FormatParagraph("Current Year", true, Element.ALIGN_CENTER, 8f, 2f));
        document.Add(FormatParagraph("Unless otherwise specified, all Amount values are in " + LR + " of INR", false, Element.ALIGN_RIGHT, 8f, 2f));

        // Adds one column per data record, named "1", "2" and so on. CreateTableTupple looks
        // values up by these names.
        for (int ic = 1; ic <= dsT.Tables[0].Rows.Count; ic++)
        {
            dsS.Tables[0].Columns.Add(ic.ToString());
        }
        for (int r = 0; r < dsS.Tables[0].Rows.Count; r++)
        {
            for (int c = 0; c < dsT.Tables[0].Rows.Count; c++)
            {
                // The test does not depend on c. An abstract row that is not calculated therefore
                // stops at the first record, and all of its value cells stay empty.
                if (dsS.Tables[0].Rows[r]["Abstract"].ToString() != "1" || dsS.Tables[0].Rows[r]["CalculatedField"].ToString() == "1")
                {
                    // FieldName (column 1) names the column in the data record that holds this
                    // row's value.
                    dsS.Tables[0].Rows[r][c + sCol] = dsT.Tables[0].Rows[c][dsS.Tables[0].Rows[r][1].ToString()].ToString();
                    // A non-empty value makes the row visible. The loop then walks upward and
                    // marks each abstract row as visible until it reaches a row that is already
                    // visible. For example, with row 0 title, row 1 an abstract heading and row 2
                    // holding a value, rows 2, 1 and 0 are marked. A later value in row 3 stops at
                    // row 2. Non-abstract rows passed on the way are left as they are.
                    if (dsT.Tables[0].Rows[c][dsS.Tables[0].Rows[r][1].ToString()].ToString() != "")
                    {
                        dsS.Tables[0].Rows[r]["DisplayinReport"] = "1";
                        for (int upRow = r - 1; upRow >= 0; upRow--)
                        {
                            if (dsS.Tables[0].Rows[upRow]["DisplayinReport"].ToString() == "1")
                            {
                                break;
                            }
                            else if (dsS.Tables[0].Rows[upRow]["Abstract"].ToString() == "1")
                            {
                                dsS.Tables[0].Rows[upRow]["DisplayinReport"] = "1";
                            }
                        }
                    }
                }
                else
                {
                    break;
                }
            }
        }

        // The int-count overload decides whether the records are printed as one table or in slices
        // of three.
        CreateTableTupple(document, dsS.Tables[0], false, true, dsT.Tables[0].Rows.Count, LR);

        // Prev Year

        string WherePreYear = "", NewfinYear = "";
        // Each half of FinYear is parsed and one is subtracted, so "2016-2017" becomes
        // "2015-2016". A part that is not a number makes Convert.ToInt16 throw.
        NewfinYear = (Convert.ToInt16(FinYear.Split('-')[0].ToString()) - 1) + "-" + (Convert.ToInt16(FinYear.Split('-')[1].ToString()) - 1);
        WherePreYear = "sFinYear='" + NewfinYear + "'";
        dsT = objMain.GetDataSet("select * from dbo." + TableName + " WHERE nIsConsolidate ='" + SqlText(IsConsolidated) + "' and nClientId='" + SqlText(ClientId) + "' AND uCompID='" + SqlText(CompID) + "' AND " + WherePreYear + " order by sFinYear desc,nID");
        // Without previous-year records the method ends after the current-year grid, and no
        // previous-year heading is printed.
        if (dsT.Tables[0].Rows.Count == 0)
        {
            return;
        }
        // The structure is queried again instead of reused, because the first copy already has
        // extra record columns and visibility flags from the current year.
        dsS = objMain.GetDataSet("select Label,FieldName,'' as DisplayinReport,Abstract,CHARINDEX(left(ltrim(label),1),label,0)/2 'Level' ,DataType,CalculatedField from dbo.tblMCAStracture where FormName='" + SqlText(FormName) + "' and TableName='" + SqlText(TableName) + "'  " + PCL + " order by nID");
        sCol = dsS.Tables[0].Columns.Count;
        if (BeforePageBreak)
        {
            document.NewPage();
        }
        document.Add(FormatParagraph(dsS.Tables[0].Rows[0][0].ToString(), true, Element.ALIGN_CENTER, 8f, -1f));
        document.Add(FormatParagraph("Previous Year", true, Element.ALIGN_CENTER, 8f, 2f));
        document.Add(FormatParagraph("Unless otherwise specified, all Amount values are in " + LR + " of INR", false, Element.ALIGN_RIGHT, 8f, 2f));

        for (int ic = 1; ic <= dsT.Tables[0].Rows.Count; ic++)
        {
            dsS.Tables[0].Columns.Add(ic.ToString());
        }
        for (int r = 0; r < dsS.Tables[0].Rows.Count; r++)
        {
            for (int c = 0; c < dsT.Tables[0].Rows.Count; c++)
            {
                if (dsS.Tables[0].Rows[r]["Abstract"].ToString() != "1" || dsS.Tables[0].Rows[r]["CalculatedField"].ToString() == "1")
                {
                    dsS.Tables[0].Rows[r][c + sCol] = dsT.Tables[0].Rows[c][dsS.Tables[0].Rows[r][1].ToString()].ToString();
                    if (dsT.Tables[0].Rows[c][dsS.Tables[0].Rows[r][1].ToString()].ToString() != "")
                    {
                        dsS.Tables[0].Rows[r]["DisplayinReport"] = "1";
                        for (int upRow = r - 1; upRow >= 0; upRow--)
                        {
                            if (dsS.Tables[0].Rows[upRow]["DisplayinReport"].ToString() == "1")
                            {
                                break;
                            }
                            else if (dsS.Tables[0].Rows[upRow]["Abstract"].ToString() == "1")
                            {
                                dsS.Tables[0].Rows[upRow]["DisplayinReport"] = "1";
                            }
                        }
                    }
                }
                else
                {
                    break;
                }
            }
        }

        CreateTableTupple(document, dsS.Tables[0], false, true, dsT.Tables[0].Rows.Count, LR);
    }
    /// <summary>
    /// Prints a fixed table of a label column plus Current Year and Previous Year columns. Text
    /// blocks and footnotes are numbered in the table, and their texts are listed after it. BlockFn
    /// and FootNotesFn count separately.
    /// </summary>
    protected void CreateTable(Document document, DataTable table, bool HeaderFirstRow, bool SkipFirstRowinTable)
    {
        int FootNotesFn = 0, BlockFn = 0;
        PdfPTable pdftable = new PdfPTable(3);
        // The relative widths 3:1:1 give the label 60% and each year 20% of the full page width.
        float[] widths = new float[] { 3, 1, 1 };
        pdftable.SetWidths(widths);
        pdftable.DefaultCell.Padding = 3;
        pdftable.WidthPercentage = 100; pdftable.DefaultCell.BorderWidth = 0.5f;
        bool AddHeader = true;
        if (AddHeader)
        {
            for (int j = 0; j <= 2; j++)
            {
                bool isHeader = true;
                if (j == 0)
                {
                    PdfPCell clsHeader_WithoutDraw = new PdfPCell(FormatPhrase("", isHeader)); clsHeader_WithoutDraw.HorizontalAlignment = 1;
                    pdftable.AddCell(clsHeader_WithoutDraw);
                }
                else if (j == 1)
                {
                    PdfPCell clsHeader_WithoutDraw = new PdfPCell(FormatPhrase("Current Year", isHeader)); clsHeader_WithoutDraw.HorizontalAlignment = 1;
                    pdftable.AddCell(clsHeader_WithoutDraw);
                }
                else
                {
                    PdfPCell clsHeader_WithoutDraw = new PdfPCell(FormatPhrase("Previous Year", isHeader)); clsHeader_WithoutDraw.HorizontalAlignment = 1;
                    pdftable.AddCell(clsHeader_WithoutDraw);
                }
            }
        }
        // With SkipFirstRowinTable, row 0, which holds the title, is left out. The footnote and
        // text-block passes below use the same starting row, so their numbering matches.
        for (int i = (SkipFirstRowinTable ? 1 : 0); i < table.Rows.Count; i++)
        {
            for (int j = 0; j <= 2; j++)
            {
                var isHeader = false;
                if (HeaderFirstRow && i == 0)
                {
                    isHeader = true;
                }
                PdfPCell clsHeader_WithoutDraw;
                if (j == 0)
                {
                    clsHeader_WithoutDraw = new PdfPCell(FormatPhrase(table.Rows[i][j].ToString(), isHeader));
                    clsHeader_WithoutDraw.HorizontalAlignment = 0;
                }
                else
                {
                    // The data type is always read from the second-to-last column, whatever the
                    // table's width.
                    string DataType = table.Rows[i][table.Columns.Count - 2].ToString();
                    // Value column j (1 or 2) has its HTML text at j + 4 (5 or 6) and its footnote
                    // at j + 2 (3 or 4). HTML text takes priority: the cell then shows only a
                    // numbered reference, and the value itself is not printed.
                    if (table.Rows[i][j + 4].ToString() != "")
                    {
                        BlockFn++;
                        clsHeader_WithoutDraw = new PdfPCell(FormatPhrase("[Textual information (" + BlockFn + ") [See below]", isHeader));
                        clsHeader_WithoutDraw.HorizontalAlignment = 0;
                    }
                    else if (table.Rows[i][j + 2].ToString() != "")
                    {
                        // Each footnoted cell gets the next "[F-n]" number, counted across rows
                        // and then across current and previous in that order. The footnote list
                        // below counts in the same order under the same conditions, so both must
                        // change together.
                        FootNotesFn++;
                        if (DataType == "Date")
                        {
                            clsHeader_WithoutDraw = new PdfPCell(FormatPhrase("[F-" + FootNotesFn + "] " + XlsDate(table.Rows[i][j].ToString()), isHeader));
                            clsHeader_WithoutDraw.HorizontalAlignment = Element.ALIGN_RIGHT;
                        }
                        else if (DataType == "Decimal" || DataType == "Monetary")
                        {
                            clsHeader_WithoutDraw = new PdfPCell(FormatPhrase("[F-" + FootNotesFn + "] " + table.Rows[i][j].ToString(), isHeader));
                            clsHeader_WithoutDraw.HorizontalAlignment = Element.ALIGN_RIGHT;
                        }
                        else if (DataType == "Pure")
                        {
                            clsHeader_WithoutDraw = new PdfPCell(FormatPhrase("[F-" + FootNotesFn + "] " + (table.Rows[i][j].ToString().Trim() == "" ? "" : table.Rows[i][j].ToString() + "%"), isHeader));
                            clsHeader_WithoutDraw.HorizontalAlignment = Element.ALIGN_RIGHT;
                        }
                        else if (DataType == "perShare")
                        {
                            clsHeader_WithoutDraw = new PdfPCell(FormatPhrase("[F-" + FootNotesFn + "] " + (table.Rows[i][j].ToString().Trim() == "" ? "" : "[INR/shares] " + table.Rows[i][j].ToString()), isHeader));
                            clsHeader_WithoutDraw.HorizontalAlignment = Element.ALIGN_RIGHT;
                        }
                        else if (DataType == "Shares")
                        {
                            clsHeader_WithoutDraw = new PdfPCell(FormatPhrase("[F-" + FootNotesFn + "] " + (table.Rows[i][j].ToString().Trim() == "" ? "" : "[shares] " + table.Rows[i][j].ToString()), isHeader));
                            clsHeader_WithoutDraw.HorizontalAlignment = Element.ALIGN_RIGHT;
                        }
                        else
                        {
                            clsHeader_WithoutDraw = new PdfPCell(FormatPhrase("[F-" + FootNotesFn + "] " + table.Rows[i][j].ToString(), isHeader));
                            clsHeader_WithoutDraw.HorizontalAlignment = 0;
                        }
                    }
                    else
                    {
                        // Date values are reformatted through XlsDate. Pure values get "%",
                        // perShare values get "[INR/shares]" and Shares values get "[shares]", but
                        // only when the value is not blank. Any other type is left-aligned as
                        // plain text.
                        if (DataType == "Date")
                        {
                            clsHeader_WithoutDraw = new PdfPCell(FormatPhrase(XlsDate(table.Rows[i][j].ToString()), isHeader));
                            clsHeader_WithoutDraw.HorizontalAlignment = Element.ALIGN_RIGHT;
                        }
                        else if (DataType == "Decimal" || DataType == "Monetary")
                        {
                            clsHeader_WithoutDraw = new PdfPCell(FormatPhrase(table.Rows[i][j].ToString(), isHeader));
                            clsHeader_WithoutDraw.HorizontalAlignment = Element.ALIGN_RIGHT;
                        }
                        else if (DataType == "Pure")
                        {
                            clsHeader_WithoutDraw = new PdfPCell(FormatPhrase((table.Rows[i][j].ToString().Trim() == "" ? "" : table.Rows[i][j].ToString() + "%"), isHeader));
                            clsHeader_WithoutDraw.HorizontalAlignment = Element.ALIGN_RIGHT;
                        }
                        else if (DataType == "perShare")
                        {
                            clsHeader_WithoutDraw = new PdfPCell(FormatPhrase((table.Rows[i][j].ToString().Trim() == "" ? "" : "[INR/shares] " + table.Rows[i][j].ToString()), isHeader));
                            clsHeader_WithoutDraw.HorizontalAlignment = Element.ALIGN_RIGHT;
                        }
                        else if (DataType == "Shares")
                        {
                            clsHeader_WithoutDraw = new PdfPCell(FormatPhrase((table.Rows[i][j].ToString().Trim() == "" ? "" : "[shares] " + table.Rows[i][j].ToString()), isHeader));
                            clsHeader_WithoutDraw.HorizontalAlignment = Element.ALIGN_RIGHT;
                        }
                        else
                        {
                            clsHeader_WithoutDraw = new PdfPCell(FormatPhrase(table.Rows[i][j].ToString(), isHeader)); clsHeader_WithoutDraw.HorizontalAlignment = 0;
                        }
                    }
                }
                // A "1" in the last column shades the value cells light grey. The label cell keeps
                // its white background.
                if (table.Rows[i][table.Columns.Count - 1].ToString() == "1" && j != 0)
                {
                    clsHeader_WithoutDraw.BackgroundColor = new BaseColor(217, 217, 217);
                }
                pdftable.AddCell(clsHeader_WithoutDraw);
            }
        }
        document.Add(pdftable);

        if (FootNotesFn > 0)
        {
            // The counter is reset so the list below numbers from 1 again. Its order and
            // conditions match the markers placed in the table.
            FootNotesFn = 0;

            document.Add(FormatParagraph("Footnotes", true, Element.ALIGN_JUSTIFIED, 8f, 2f));
            for (int i = (SkipFirstRowinTable ? 1 : 0); i < table.Rows.Count; i++)
            {
                // A footnote is listed only when the same column has no HTML text, matching the
                // way the table chose between a reference and a footnote.
                if (table.Rows[i][3].ToString() != "" && table.Rows[i][5].ToString() == "")
                {
                    FootNotesFn++;
                    document.Add(FormatParagraph(FootNotesFn + ". " + table.Rows[i][3].ToString(), false, Element.ALIGN_JUSTIFIED, 8f, 2f));
                }
                if (table.Rows[i][4].ToString() != "" && table.Rows[i][6].ToString() == "")
                {
                    FootNotesFn++;
                    document.Add(FormatParagraph(FootNotesFn + ". " + table.Rows[i][4].ToString(), false, Element.ALIGN_JUSTIFIED, 8f, 2f));
                }
            }
        }

        if (BlockFn > 0)
        {
            // Text blocks are numbered again from 1 in the same row, current-then-previous order
            // used for the "Textual information (n)" references.
            BlockFn = 0;
            for (int i = (SkipFirstRowinTable ? 1 : 0); i < table.Rows.Count; i++)
            {
                if (table.Rows[i][5].ToString() != "")
                {
                    BlockFn++;
                    document.Add(FormatParagraph("Textual information (" + BlockFn + ")", true, Element.ALIGN_CENTER, 8f, 2f));
                    document.Add(FormatParagraph(table.Rows[i][0].ToString(), true, Element.ALIGN_CENTER, 8f, 2f));
                    // Each block is printed as its number, the row label, and then the HTML
                    // content converted into PDF elements.
                    WriteHTML(document, table.Rows[i][5].ToString());
                }
                if (table.Rows[i][6].ToString() != "")
                {
                    BlockFn++;
                    document.Add(FormatParagraph("Textual information (" + BlockFn + ")", true, Element.ALIGN_CENTER, 8f, 2f));
                    document.Add(FormatParagraph(table.Rows[i][0].ToString(), true, Element.ALIGN_CENTER, 8f, 2f));
                    WriteHTML(document, table.Rows[i][6].ToString());
                }
            }
        }
    }

    /// <summary>
    /// Splits Recount record columns into tables of at most three. For example, Recount 7 gives cnt
    /// 3: columns 1 to 3, then 4 to 6 with StratCol 3, then column 7 with StratCol 6. Recount 6
    /// gives two slices of three. Each slice after the first repeats the title and the rounding
    /// line.
    /// </summary>
    protected void CreateTableTupple(Document document, DataTable dt, bool HeaderFirstRow, bool SkipFirstRowinTable,int Recount,string LR)
    {
        if (Recount > 3)
        {
            int cnt = Recount / 3;
            if (Recount % 3 != 0)
            {
                cnt = cnt + 1;
            }
            for (int t = 0; t < cnt; t++)
            {
                if (t > 0)
                {
                    document.Add(FormatParagraph(dt.Rows[0][0].ToString(), true, Element.ALIGN_CENTER, 8f, 2f));
                    document.Add(FormatParagraph("Unless otherwise specified, all Amount values are in " + LR + " of INR", false, Element.ALIGN_RIGHT, 8f, 2f));
                }
                if (t == cnt - 1)
                {
                    if (Recount % 3 == 0)
                    {
                        // The sixth argument here is an int, so this call goes to the
                        // table-building overload and does not call this method again.
                        CreateTableTupple(document, dt, HeaderFirstRow, SkipFirstRowinTable, 3, t * 3);
                    }
                    else
                    {
                        CreateTableTupple(document, dt, HeaderFirstRow, SkipFirstRowinTable, Recount % 3, t * 3);
                    }
                }
                else
                {
                    CreateTableTupple(document, dt, HeaderFirstRow, SkipFirstRowinTable, 3, t * 3);
                }
            }
        }
        else
        {
            // Three records or fewer fit in one table that starts at record column 1.
            CreateTableTupple(document, dt, HeaderFirstRow, SkipFirstRowinTable, Recount,0);
        }
    }

    /// <summary>
    /// Builds one table: a label column plus Recount value columns, starting after record StratCol.
    /// Only rows whose DisplayinReport is "1" are printed, and row 0, the title, is skipped.
    /// </summary>
    protected void CreateTableTupple(Document document, DataTable dt, bool HeaderFirstRow, bool SkipFirstRowinTable,int Recount,int StratCol)
    {
        PdfPTable pdftable = new PdfPTable(Recount + 1);
        float[] widths = new float[] { 3 };
        System.Array.Resize(ref widths, (Recount + 1));
        for (int i = 0; i <= Recount; i++)
        {
            // Widths are relative: 45 for the label and 50 / Recount (integer division) for each
            // value column. Recount 3 gives 45:16:16:16, 2 gives 45:25:25, and 1 gives 45:50.
            widths[i] = i == 0 ? 45 : (50 / Recount);
        }
        pdftable.SetWidths(widths);
        pdftable.DefaultCell.Padding = 3;
        pdftable.WidthPercentage = 100; pdftable.DefaultCell.BorderWidth = 0.5f;
        bool AddHeader = true;
        if (AddHeader)
        {
            for (int j = 0; j <= Recount; j++)
            {
                bool isHeader = true;
                if (j == 0)
                {
                    PdfPCell clsHeader_WithoutDraw = new PdfPCell(FormatPhrase("", isHeader)); clsHeader_WithoutDraw.HorizontalAlignment = 1;
                    pdftable.AddCell(clsHeader_WithoutDraw);
                }
                else
                {
                    // The header shows the record number. With StratCol 3 and Recount 3 the
                    // headers are "4", "5" and "6", matching the column names added in SheetWrite.
                    PdfPCell clsHeader_WithoutDraw = new PdfPCell(FormatPhrase((j + StratCol).ToString(), isHeader)); clsHeader_WithoutDraw.HorizontalAlignment = 1;
                    pdftable.AddCell(clsHeader_WithoutDraw);
                }
            }
        }

        for (int r = (SkipFirstRowinTable ? 1 : 0); r < dt.Rows.Count; r++)
        {
            if(dt.Rows[r]["DisplayinReport"].ToString() == "1")
            {
                for (int c = 0; c <= Recount; c++)
                {
                    var isHeader = false;
                    if (HeaderFirstRow && r == 0)
                    {
                        isHeader = true;
                    }
                    PdfPCell clsHeader_WithoutDraw;
                    if (c == 0)
                    {
                        clsHeader_WithoutDraw = new PdfPCell(FormatPhrase(dt.Rows[r]["Label"].ToString(), isHeader));
                        clsHeader_WithoutDraw.HorizontalAlignment = 0;
                    }
                    else
                    {
                        string DataType = dt.Rows[r]["Datatype"].ToString();
                        if (DataType == "Date")
                        {
                            // Values are read by the column name (c + StratCol), for example "5"
                            // for the second column of the second slice.
                            clsHeader_WithoutDraw = new PdfPCell(FormatPhrase(XlsDate(dt.Rows[r][(c + StratCol).ToString()].ToString()), isHeader));
                            clsHeader_WithoutDraw.HorizontalAlignment = Element.ALIGN_RIGHT;
                        }
                        else if (DataType == "Monetary")
                        {
                            clsHeader_WithoutDraw = new PdfPCell(FormatPhrase(dt.Rows[r][(c + StratCol).ToString()].ToString(), isHeader));
                            clsHeader_WithoutDraw.HorizontalAlignment = Element.ALIGN_RIGHT;
                        }
                        else if (DataType == "Decimal")
                        {
                            string Tlbl = dt.Rows[r][0].ToString().Trim();
                            // Decimal rows get a unit prefix chosen by their exact trimmed label:
                            // "[INR]", "[No.]" or "[Qty]". Any other label gets no prefix. A blank
                            // value stays blank and gets no prefix.
                            if (Tlbl == "Nominal value per debenture" || Tlbl == "Book value of debentures held by nominee or trustee of company" || Tlbl == "Nominal amount of debentures held by nominee or trustee of company" || Tlbl == "Face value units purchased")
                            {
                                clsHeader_WithoutDraw = new PdfPCell(FormatPhrase(dt.Rows[r][(c + StratCol).ToString()].ToString().Trim() == "" ? "" : "[INR] " + dt.Rows[r][(c + StratCol).ToString()].ToString(), isHeader));
                                clsHeader_WithoutDraw.HorizontalAlignment = Element.ALIGN_RIGHT;
                            }
                            else if (Tlbl == "Number of debentures" || Tlbl == "Number units purchased" || Tlbl == "Number units sold" || Tlbl == "Useful life of internally generated intangible assets" || Tlbl == "Useful life of other intangible assets")
                            {
                                clsHeader_WithoutDraw = new PdfPCell(FormatPhrase(dt.Rows[r][(c + StratCol).ToString()].ToString().Trim() == "" ? "" : "[No.] " + dt.Rows[r][(c + StratCol).ToString()].ToString(), isHeader));
                                clsHeader_WithoutDraw.HorizontalAlignment = Element.ALIGN_RIGHT;
                            }
                            else if (Tlbl == "Quantity of principal product or services (in UoM)" || Tlbl == "Quantity of goods purchased or produced" || Tlbl == "Quantity of goods sold" || Tlbl == "Quantity of raw materials consumed" || Tlbl == "Quantity of stock of goods")
                            {
                                clsHeader_WithoutDraw = new PdfPCell(FormatPhrase(dt.Rows[r][(c + StratCol).ToString()].ToString().Trim() == "" ? "" : "[Qty] " + dt.Rows[r][(c + StratCol).ToString()].ToString(), isHeader));
                                clsHeader_WithoutDraw.HorizontalAlignment = Element.ALIGN_RIGHT;
                            }
                            else
                            {
                                clsHeader_WithoutDraw = new PdfPCell(FormatPhrase(dt.Rows[r][(c + StratCol).ToString()].ToString(), isHeader));
                                clsHeader_WithoutDraw.HorizontalAlignment = Element.ALIGN_RIGHT;
                            }
                        }
                        else if (DataType == "Pure")
                        {
                            clsHeader_WithoutDraw = new PdfPCell(FormatPhrase((dt.Rows[r][(c + StratCol).ToString()].ToString().Trim() == "" ? "" : dt.Rows[r][(c + StratCol).ToString()].ToString() + "%"), isHeader));
                            clsHeader_WithoutDraw.HorizontalAlignment = Element.ALIGN_RIGHT;
                        }
                        else if (DataType == "perShare")
                        {
                            clsHeader_WithoutDraw = new PdfPCell(FormatPhrase((dt.Rows[r][(c + StratCol).ToString()].ToString().Trim() == "" ? "" : "[INR/shares] " + dt.Rows[r][(c + StratCol).ToString()].ToString()), isHeader));
                            clsHeader_WithoutDraw.HorizontalAlignment = Element.ALIGN_RIGHT;
                        }
                        else if (DataType == "Shares")
                        {
                            clsHeader_WithoutDraw = new PdfPCell(FormatPhrase((dt.Rows[r][(c + StratCol).ToString()].ToString().Trim() == "" ? "" : "[shares] " + dt.Rows[r][(c + StratCol).ToString()].ToString()), isHeader));
                            clsHeader_WithoutDraw.HorizontalAlignment = Element.ALIGN_RIGHT;
                        }
                        else
                        {
                            clsHeader_WithoutDraw = new PdfPCell(FormatPhrase(dt.Rows[r][(c + StratCol).ToString()].ToString(), isHeader)); clsHeader_WithoutDraw.HorizontalAlignment = 0;
                        }
                    }
                    // Calculated rows have their value cells shaded light grey. This table uses
                    // the CalculatedField column by name, unlike CreateTable, which uses the last
                    // column's position.
                    if (dt.Rows[r]["CalculatedField"].ToString() == "1" && c != 0)
                    {
                        clsHeader_WithoutDraw.BackgroundColor = new BaseColor(217, 217, 217);
                    }
                    pdftable.AddCell(clsHeader_WithoutDraw);
                }
            }
        }
        document.Add(pdftable);
    }
    /// <summary>
    /// Parses the text with Convert.ToDateTime under the current culture and returns
    /// day/month/year. For example, "2017-03-31" becomes "31/03/2017". An empty string returns "",
    /// and other text that does not parse throws FormatException.
    /// </summary>
    protected string XlsDate(string cDate)
    {
        if (cDate != "")
        {
            return Convert.ToDateTime(cDate).ToString("dd/MM/yyyy");
        }
        else
        {
            return "";
        }
    }
    protected string SqlText(string value)
    {
        // Turns null into "" and doubles each single quote so the value can sit inside a quoted
        // SQL literal. For example, "ab'c" becomes "ab''c".
        return (value ?? "").Replace("'", "''");
    }
    #region "ezyICE PDF Functions"
    /// <summary>
    /// Builds table cell text in 8-point Helvetica. The overload below adds bold, which is used for
    /// header rows.
    /// </summary>
    protected Phrase FormatPhrase(string value)
    {
        return new Phrase(value, FontFactory.GetFont("Helvetica", 8f));
    }
    protected Phrase FormatPhrase(string value, bool isBold)
    {
        if (isBold)
        {
            return new Phrase(value, FontFactory.GetFont("Helvetica", 8f, iTextSharp.text.Font.BOLD));
        }
        else
        {
            return new Phrase(value, FontFactory.GetFont("Helvetica", 8f));
        }
    }

    /// <summary>
    /// Returns formatted Header Phrase object.
    /// </summary>
    /// <param name="value">String to Phrase</param>
    /// <returns>Formatted Header Phrase</returns>
    protected Phrase FormatHeaderPhrase(string value)
    {
        return new Phrase(value, FontFactory.GetFont("Helvetica", 10f));
    }
    /// <summary>
    /// The 10-point counterparts of FormatPhrase, with optional bold and colour.
    /// </summary>
    protected Phrase FormatHeaderPhrase(string value, bool isBold)
    {
        if (isBold)
        {
            return new Phrase(value, FontFactory.GetFont("Helvetica", 10f, iTextSharp.text.Font.BOLD));
        }
        else
        {
            return new Phrase(value, FontFactory.GetFont("Helvetica", 10f));
        }
    }
    protected Phrase FormatHeaderPhrase(string value, BaseColor ColorCode)
    {
        return new Phrase(value, FontFactory.GetFont("Helvetica", 10f, ColorCode));
    }
    protected Phrase FormatHeaderPhrase(string value, bool isBold, BaseColor ColorCode)
    {
        if (isBold)
        {
            return new Phrase(value, FontFactory.GetFont("Helvetica", 10f, iTextSharp.text.Font.BOLD, ColorCode));
        }
        else
        {
            return new Phrase(value, FontFactory.GetFont("Helvetica", 10f, ColorCode));
        }
    }

    /// <summary>
    /// Returns formatted Paragraph object.
    /// </summary>
    /// <param name="value">String to parahraph</param>
    /// <returns>Formatted Paragraph</returns>
    protected Paragraph FormatParagraph(string value, bool isBold, int Align, float FontSize, float SpecingAfter)
    {
        return FormatParagraph(value, isBold, Align, FontSize, SpecingAfter, -1);
    }
    /// <summary>
    /// A negative spacing value leaves that spacing at the Paragraph default. Non-negative values
    /// are applied in points.
    /// </summary>
    protected Paragraph FormatParagraph(string value, bool isBold, int Align, float FontSize, float SpecingAfter, float SpecingBefore)
    {
        Paragraph p;
        if (isBold)
        {
            p = new Paragraph(value, FontFactory.GetFont("Helvetica", FontSize, iTextSharp.text.Font.BOLD));
        }
        else
        {
            p = new Paragraph(value, FontFactory.GetFont("Helvetica", FontSize));
        }

        p.Alignment = Align;
        if (SpecingAfter >= 0)
        {
            p.SpacingAfter = SpecingAfter;
        }
        if (SpecingBefore >= 0)
        {
            p.SpacingBefore = SpecingBefore;
        }
        return p;
    }

    public string HtmlText(string contents)
    {
        return HtmlText(contents, false);

    }

    /// <summary>
    /// Turns stored HTML into simple markup in which line breaks become "&lt;/br&gt;" and tables
    /// become HTML tables. ExportUse selects the wrapping used by HtmlTable.
    /// </summary>
    public string HtmlText(string contents, bool ExportUse)
    {
        string ReturnVal = "";
        // Each CRLF is replaced with a 'ÿ' marker character so line breaks can still be found in
        // the parsed chunk text. The final Replace removes any markers that are left.
        contents = contents.Replace("\r\n", "ÿ");
        // Anchor tags are renamed to PA before parsing. Only "<A " and "<a " followed by a space
        // are matched, so "<a>" with no attributes keeps its name.
        contents = contents.Replace("<A ", "<PA");
        contents = contents.Replace("<a ", "<PA");
        contents = contents.Replace("</A>", "</PA>");
        contents = contents.Replace("</a>", "</PA>");
        List<IElement> MyCon = HtmlWorker.ParseToList(new StringReader(contents), null);
        foreach (var item in MyCon)
        {
            PdfPTable pdftable = item as PdfPTable;
            if (pdftable != null)
            {
                ReturnVal = ReturnVal + HtmlTable(pdftable, ExportUse);
            }
            else
            {
                for (int i = 0; i < item.Chunks.Count; i++)
                {
                    // A chunk that contains the marker starts with a break, and each non-blank
                    // line follows with its own break. For example, "Line1ÿLine2" becomes
                    // "</br>Line1</br>Line2</br>". A chunk holding only markers adds a second
                    // break instead.
                    if (item.Chunks[i].Content.IndexOf("ÿ") >= 0)
                    {
                        ReturnVal = ReturnVal + "</br>";
                        string[] BlockTables = item.Chunks[i].Content.Trim().Split('ÿ');
                        bool AlreadyNL = false;
                        for (int j = 0; j < BlockTables.Length; j++)
                        {
                            if ((BlockTables[j]).Trim() != "")
                            {
                                AlreadyNL = true;
                                ReturnVal = ReturnVal + BlockTables[j] + "</br>";
                            }
                        }
                        if (AlreadyNL == false)
                        {
                            ReturnVal = ReturnVal + "</br>";
                        }
                    }
                    else
                    {
                        // A chunk without the marker is added as one line ending in a break.
                        ReturnVal = ReturnVal + item.Chunks[i].Content + "</br>";
                    }
                }
            }
        }

        return ReturnVal.Replace("ÿ", "");

    }

    /// <summary>
    /// Writes a parsed PDF table back out as an HTML table, cell by cell. With ExportUse it is
    /// wrapped in an outer table with an inline border style; otherwise it carries the class
    /// "bordered". Nested tables are always written with the plain form.
    /// </summary>
    protected string HtmlTable(PdfPTable table, bool ExportUse)
    {
        string ReturnVal = "";
        if (ExportUse)
        {
            ReturnVal = "<table border='0'><tr><td><table width='100%' cellpadding='0' cellspacing='0' style='border: thin double #000000; padding: 1px; margin: 1px; font-size: small;'>";
        }
        else
        {
            ReturnVal = "<table class='bordered'>";
        }
        for (int k = 0; k < table.Rows.Count; ++k)
        {
            ReturnVal = ReturnVal + "<tr>";
            PdfPCell[] cells = table.GetRow(k).GetCells();
            // Every row is written with NumberOfColumns cells. Null entries from GetCells become
            // empty td elements, so each row keeps the same cell count.
            for (int j = 0; j < table.NumberOfColumns; ++j)
            {
                ReturnVal = ReturnVal + "<td>";
                if (cells[j] != null)
                {
                    if (cells[j].CompositeElements == null)
                    {
                        // An empty cell has nothing to write; it is closed below like the others.
                    }
                    else
                    {
                        for (int m = 0; m < cells[j].CompositeElements.Count; m++)
                        {
                            PdfPTable inPtable = cells[j].CompositeElements[m] as PdfPTable;
                            // Several elements in one cell are separated by a break. Text elements
                            // add their chunk contents joined without separators.
                            if (m > 0)
                            {
                                ReturnVal = ReturnVal + "</br>";
                            }
                            if (inPtable != null)
                            {
                                ReturnVal = ReturnVal + HtmlTable(inPtable, false);
                            }
                            else
                            {
                                for (int i = 0; i < cells[j].CompositeElements[m].Chunks.Count; i++)
                                {
                                    ReturnVal = ReturnVal + cells[j].CompositeElements[m].Chunks[i].Content;
                                }
                            }
                        }
                    }
                }
                ReturnVal = ReturnVal + "</td>";
            }
            ReturnVal = ReturnVal + "</tr>";
        }
        if (ExportUse)
        {
            ReturnVal = ReturnVal + "</table></td></tr></table>";
        }
        else
        {
            ReturnVal = ReturnVal + "</table>";
        }
        return ReturnVal;
    }
    protected void WriteHTML(Document document, string htmltext)
    {

        // The HTML is first reduced by HtmlText with ExportUse set, and the result is parsed again
        // into PDF elements.
        htmltext = HtmlText(htmltext, true);
        List<IElement> MyCon = HtmlWorker.ParseToList(new StringReader(htmltext), null);
        foreach (var item in MyCon)
        {
            PdfPTable pdftable = item as PdfPTable;
            if (pdftable != null)
            {
                float[] clsWidth = new float[0];
                System.Array.Resize(ref clsWidth, pdftable.NumberOfColumns);
                for (int j = 0; j < pdftable.NumberOfColumns; j++)
                {
                    // Each column gets page width divided by column count. SetWidths treats the
                    // values as relative, so the columns come out equal. For example, four columns
                    // each get a quarter.
                    clsWidth[j] = document.PageSize.Width / pdftable.NumberOfColumns;
                }
                pdftable.SetWidths(clsWidth);
                document.Add(item);
            }
            else
            {
                // Every text chunk becomes its own left-aligned 8-point paragraph with no spacing
                // after it.
                for (int j = 0; j < item.Chunks.Count; j++)
                {
                    document.Add(FormatParagraph(item.Chunks[j].Content, false, Element.ALIGN_LEFT, 8, 0));
                }
            }
        }
    }
    #endregion
}

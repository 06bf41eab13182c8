/*
 * Builds a client's financial report as a .docx. It writes WordprocessingML straight to an XML
 * work file and then packs that file. CreateDocx reads the client's general details, writes the
 * title block, then asks the database which report tables to include and hands each one to one of
 * two SheetWrite overloads. One path fills a fixed three-column table of current and previous year
 * values, with footnotes and HTML text sections, through CreateTable; the other pivots repeating
 * records into numbered columns through CreateTableTupple. Every writer method takes the same
 * XmlTextWriter by reference and closes each element it opens. LR and ParentChildList are set by
 * CreateDocx and read by the SheetWrite methods, so CreateDocx has to run first on an instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data ;
using System.Web.Security;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.Xml;
using System.Text;
/// <summary>
/// The fields below are overwritten by each CreateDocx call and then read by the SheetWrite calls
/// of that same report.
/// </summary>
public class clsWordExport
{
    #region "Variables"
    /// <summary>
    /// Text from the first cell returned by spMCAPreChildExe. SheetWrite passes it trimmed to
    /// spDocExport, and the tuple path keeps only its integer items for a NOT IN filter on
    /// structure rows. Empty when the procedure returns no rows.
    /// </summary>
    private string ParentChildList = "";
    /// <summary>
    /// Read from sCIN of the client row; used in the second heading line and in the download file
    /// name.
    /// </summary>
    private string CINNo = "";
    /// <summary>
    /// Rounding level text from the general data, placed into every "all Amount values are in ...
    /// of INR" line. Empty when the year has no general data row, because of the LEFT join in
    /// CreateDocx.
    /// </summary>
    private string LR = "";
    /// <summary>
    /// Database helper for every query here; it is called with SQL text or a procedure name, a
    /// command type and a Hashtable of parameters, or with SQL text alone.
    /// </summary>
    clsDBOperation objMain = new clsDBOperation();
    public clsWordExport()
	{
	}
    /// <summary>
    /// Default section settings: page 12240 by 15840 with 1440 margins on all sides.
    /// WordprocessingML measures these in twentieths of a point, so 1440 is one inch and 720 half
    /// an inch.
    /// </summary>
    protected void CreatePageSetting(ref XmlTextWriter  writer)
    {
        CreatePageSetting (ref writer, "12240" ,"15840" , "1440" , "1440" , "1440" , "1440" , "720" , "720" , "0" );
    }
    protected void CreatePageSetting(ref XmlTextWriter writer, string pgWidth, string pgHeight)
    {
        CreatePageSetting(ref writer, pgWidth, pgHeight, "1440", "1440", "1440", "1440", "720", "720", "0");
    }
    /// <summary>
    /// The margins come in the order right, top, bottom, left, which matches the full overload's
    /// parameter order rather than the order the attributes are written in. Page size stays at the
    /// default.
    /// </summary>
    protected void CreatePageSetting(ref XmlTextWriter writer, string PgMarRight, string PgMarTop, string PgMarBottom, string PgMarLeft)
    {
        CreatePageSetting(ref writer, "12240", "15840", PgMarRight, PgMarTop, PgMarBottom, PgMarLeft, "720", "720", "0");
    }
    protected void CreatePageSetting(ref XmlTextWriter writer , string pgWidth , string pgHeight ,string PgMarRight , string PgMarTop , string PgMarBottom , string PgMarLeft)
    {
        CreatePageSetting(ref writer, pgWidth, pgHeight, PgMarRight, PgMarTop, PgMarBottom, PgMarLeft, "720", "720", "0");
    }
    /// <summary>
    /// Writes the w:sectPr element with page size, margins, a column spacing of 720 and a line
    /// pitch of 360. All values are strings written unchecked, so they must already be whole
    /// numbers in twentieths of a point. CreateDocx calls this last inside w:body, where
    /// WordprocessingML expects the section properties to follow all body content.
    /// </summary>
    protected void CreatePageSetting(ref XmlTextWriter writer , string pgWidth , string pgHeight ,string PgMarRight , string PgMarTop , string PgMarBottom , string PgMarLeft , string PgMarHeader , string PgMarFooter , string PgMarGutter )
    {
        writer.WriteStartElement("w:sectPr");
        writer.WriteAttributeString("w:rsidR", "008975A7");
        writer.WriteStartElement("w:pgSz");
        writer.WriteAttributeString("w:w", pgWidth);
        writer.WriteAttributeString("w:h", pgHeight);
        writer.WriteEndElement();
        writer.WriteStartElement("w:pgMar");
        writer.WriteAttributeString("w:top", PgMarTop);
        writer.WriteAttributeString("w:right", PgMarRight);
        writer.WriteAttributeString("w:bottom", PgMarBottom);
        writer.WriteAttributeString("w:left", PgMarLeft);
        writer.WriteAttributeString("w:header", PgMarHeader);
        writer.WriteAttributeString("w:footer", PgMarFooter);
        writer.WriteAttributeString("w:gutter", PgMarGutter);
        writer.WriteEndElement();
        writer.WriteStartElement("w:cols");
        writer.WriteAttributeString("w:space", "720");
        writer.WriteEndElement();
        writer.WriteStartElement("w:docGrid");
        writer.WriteAttributeString("w:linePitch", "360");
        writer.WriteEndElement();

        writer.WriteEndElement();

    }
    /// <summary>
    /// Shorthand for a justified paragraph in Times New Roman at size 23. Sizes are in half points,
    /// so 23 is 11.5 point. The text is not bold, no after spacing is written and line spacing is
    /// single.
    /// </summary>
    protected void CreateParagraph(ref XmlTextWriter writer, string ParagraphText)
    {
        CreateParagraph(ref writer, "both", "23", "Times New Roman", ParagraphText, false, "-1" , "1" );


    }
    /// <summary>
    /// Writes one paragraph holding a single run of text. Font and size go into both the paragraph
    /// mark properties and the run properties, so the mark matches the text. Align is written
    /// unchanged as w:jc, for example "both", "center" or "right". PrAfterSpace "-1" leaves w:after
    /// out; any other string is written as the after spacing. XmlTextWriter escapes the text, so
    /// characters such as &lt; or &amp; in data come out as literal text.
    /// </summary>
    protected void CreateParagraph(ref XmlTextWriter writer, string Align, string FontSize, string FontName, string ParagraphText, bool FontBold, string PrAfterSpace, string PrLineSpace)
    {
        writer.WriteStartElement("w:p");
        writer.WriteAttributeString("w:rsidR", "00072C78");
        writer.WriteAttributeString("w:rsidRDefault", "00072C78");
        writer.WriteAttributeString("w:rsidP", "00072C78");
        writer.WriteStartElement("w:pPr");
        writer.WriteStartElement("w:spacing");

        if (PrAfterSpace != "-1")
        {
            writer.WriteAttributeString("w:after", PrAfterSpace);
        }

        // The line height is chosen from the line-spacing value: "0" or "1" gives single spacing at
        // 240, "1.5" gives 360 and "2" gives 480. Any other value writes no line attribute.
        if (PrLineSpace == "0" || PrLineSpace == "1")
        {
            writer.WriteAttributeString("w:line", "240");
        }
        else if (PrLineSpace == "1.5")
        {
            writer.WriteAttributeString("w:line", "360");
        }
        else if (PrLineSpace == "2")
        {
            writer.WriteAttributeString("w:line", "480");
        }
        // lineRule auto makes w:line count in 240ths of a line, which is why 240, 360 and 480 give
        // single, one and a half and double spacing.
        writer.WriteAttributeString("w:lineRule", "auto");
        writer.WriteEndElement();
        writer.WriteStartElement("w:jc");

        writer.WriteAttributeString("w:val", Align);
        writer.WriteEndElement();
        writer.WriteStartElement("w:rPr");
        writer.WriteStartElement("w:rFonts");
        writer.WriteAttributeString("w:ascii", FontName);
        writer.WriteAttributeString("w:hAnsi", FontName);
        writer.WriteAttributeString("w:cs", FontName);
        writer.WriteEndElement();
        writer.WriteStartElement("w:sz");
        writer.WriteAttributeString("w:val", FontSize);
        writer.WriteEndElement();
        writer.WriteStartElement("w:szCs");
        writer.WriteAttributeString("w:val", FontSize);
        writer.WriteEndElement();
        writer.WriteEndElement();
        writer.WriteEndElement();
        writer.WriteStartElement("w:r");
        writer.WriteStartElement("w:rPr");
        writer.WriteStartElement("w:rFonts");
        writer.WriteAttributeString("w:ascii", FontName);
        writer.WriteAttributeString("w:hAnsi", FontName);
        writer.WriteAttributeString("w:cs", FontName);
        writer.WriteEndElement();
        // Bold is set for both normal and complex script text, so it applies to either kind of
        // character in the run.
        if (FontBold ==true )
        {
               writer.WriteElementString("w:b", "");
               writer.WriteElementString("w:bCs", "");
        }
        writer.WriteStartElement("w:sz");
        writer.WriteAttributeString("w:val", FontSize);
        writer.WriteEndElement();
        writer.WriteStartElement("w:szCs");
        writer.WriteAttributeString("w:val", FontSize);
        writer.WriteEndElement();
        writer.WriteEndElement();
        writer.WriteElementString("w:t", ParagraphText);
        writer.WriteEndElement();
        writer.WriteEndElement();

    }

    /// <summary>
    /// Writes a paragraph with two runs split at the first "@" in the text. The part before it is
    /// always bold superscript, and the part after it follows FontBold. The text must contain "@":
    /// IndexOf otherwise returns -1 and Substring throws. For "[F-2] @ 1,500" the first run is
    /// "[F-2] " in superscript and the second is " 1,500". Paragraph spacing, alignment and fonts
    /// are written exactly as in CreateParagraph.
    /// </summary>
    protected void CreateParagraphSubSuper(ref XmlTextWriter writer, string Align, string FontSize, string FontName, string ParagraphText, bool FontBold, string PrAfterSpace, string PrLineSpace)
    {
        writer.WriteStartElement("w:p");
        writer.WriteAttributeString("w:rsidR", "00072C78");
        writer.WriteAttributeString("w:rsidRDefault", "00072C78");
        writer.WriteAttributeString("w:rsidP", "00072C78");
        writer.WriteStartElement("w:pPr");
        writer.WriteStartElement("w:spacing");

        if (PrAfterSpace != "-1")
        {
            writer.WriteAttributeString("w:after", PrAfterSpace);
        }

        if (PrLineSpace == "0" || PrLineSpace == "1")
        {
            writer.WriteAttributeString("w:line", "240");
        }
        else if (PrLineSpace == "1.5")
        {
            writer.WriteAttributeString("w:line", "360");
        }
        else if (PrLineSpace == "2")
        {
            writer.WriteAttributeString("w:line", "480");
        }
        writer.WriteAttributeString("w:lineRule", "auto");
        writer.WriteEndElement();
        writer.WriteStartElement("w:jc");

        writer.WriteAttributeString("w:val", Align);
        writer.WriteEndElement();
        writer.WriteStartElement("w:rPr");
        writer.WriteStartElement("w:rFonts");
        writer.WriteAttributeString("w:ascii", FontName);
        writer.WriteAttributeString("w:hAnsi", FontName);
        writer.WriteAttributeString("w:cs", FontName);
        writer.WriteEndElement();
        writer.WriteStartElement("w:sz");
        writer.WriteAttributeString("w:val", FontSize);
        writer.WriteEndElement();
        writer.WriteStartElement("w:szCs");
        writer.WriteAttributeString("w:val", FontSize);
        writer.WriteEndElement();
        writer.WriteEndElement();
        writer.WriteEndElement();

        writer.WriteStartElement("w:r");
        writer.WriteStartElement("w:rPr");
        writer.WriteStartElement("w:rFonts");
        writer.WriteAttributeString("w:ascii", FontName);
        writer.WriteAttributeString("w:hAnsi", FontName);
        writer.WriteAttributeString("w:cs", FontName);
        writer.WriteEndElement();
        // The marker run is bold whatever FontBold says; only the second run follows it.
        writer .WriteElementString ("w:b","");
        writer.WriteElementString("w:bCs", "");
        writer.WriteStartElement("w:sz");
        writer.WriteAttributeString("w:val", FontSize);
        writer.WriteEndElement();
        writer.WriteStartElement("w:szCs");
        writer.WriteAttributeString("w:val", FontSize);
        writer.WriteEndElement();
        writer.WriteStartElement("w:vertAlign");
        writer.WriteAttributeString("w:val", "superscript");
        writer.WriteEndElement();
        writer.WriteEndElement();
        writer.WriteElementString("w:t", ParagraphText.Substring (0,ParagraphText.IndexOf ("@")));
        writer.WriteEndElement();


        writer.WriteStartElement("w:r");
        writer.WriteStartElement("w:rPr");
        writer.WriteStartElement("w:rFonts");
        writer.WriteAttributeString("w:ascii", FontName);
        writer.WriteAttributeString("w:hAnsi", FontName);
        writer.WriteAttributeString("w:cs", FontName);
        writer.WriteEndElement();
        if (FontBold == true)
        {
            writer.WriteElementString("w:b", "");
            writer.WriteElementString("w:bCs", "");
        }
        writer.WriteStartElement("w:sz");
        writer.WriteAttributeString("w:val", FontSize);
        writer.WriteEndElement();
        writer.WriteStartElement("w:szCs");
        writer.WriteAttributeString("w:val", FontSize);
        writer.WriteEndElement();
        writer.WriteEndElement();
        // The +1 skips the "@" itself; everything after the first "@" stays, including any further
        // "@" inside the value.
        writer.WriteElementString("w:t", ParagraphText.Substring(ParagraphText.IndexOf("@")+1));
        writer.WriteEndElement();


        writer.WriteEndElement();

    }
    /// <summary>
    /// Writes a three-column table of label, current year and previous year, then the footnote and
    /// textual sections belonging to it. Columns of dt are read by position: 0 is the label, 1 and
    /// 2 the values, 3 and 4 their footnotes, 5 and 6 their HTML text. The next to last column is a
    /// value type, and the last is a flag that greys the value cells when it is "1". HeaderFirstRow
    /// only takes effect when row 0 is not skipped. SheetWrite passes SkipFirstRowinTable true
    /// because row 0 of its data holds the sheet title.
    /// </summary>
    protected void CreateTable(ref XmlTextWriter writer ,DataTable dt ,bool HeaderFirstRow , bool SkipFirstRowinTable )
    {
        writer.WriteStartElement ("w:tbl");
        writer.WriteStartElement ("w:tblPr");
        writer.WriteStartElement ("w:tblStyle");
        writer.WriteAttributeString("w:val", "TableGrid");
        writer.WriteEndElement();
        writer.WriteStartElement ("w:tblW");
        writer.WriteAttributeString("w:w", "0");
        writer.WriteAttributeString("w:type", "auto");
        writer.WriteEndElement();
        writer.WriteStartElement ("w:tblLook");
        writer.WriteAttributeString("w:val", "04A0");
        writer.WriteAttributeString("w:firstRow", "1");
        writer.WriteAttributeString("w:lastRow", "0");
        writer.WriteAttributeString("w:firstColumn", "1");
        writer.WriteAttributeString("w:lastColumn", "0");
        writer.WriteAttributeString("w:noHBand", "0");
        writer.WriteAttributeString("w:noVBand", "1");
        writer.WriteEndElement();

        writer.WriteEndElement();

        // Grid widths in twentieths of a point are 5576 for labels and 2000 for each value column.
        // That is 9576 in all, the same total HtmlTable divides among its columns.
        for (int i = 0 ; i <= 2;i++)
        {
            writer.WriteStartElement ("w:gridCol");
            writer.WriteAttributeString("w:w", i == 0 ? "5576" : "2000" );
            writer.WriteEndElement();
        }
        bool IsHeader = true;

        // The header row, with an empty label cell and the fixed captions Current Year and
        // Previous Year, is always written.
        if (IsHeader == true)
        {
            writer.WriteStartElement ("w:tr");
            writer.WriteAttributeString("w:rsidR", "009E3448");
            writer.WriteAttributeString("w:rsidTr", "009E3448");
            for (int i = 0 ; i <= 2;i++)
            {
                bool HeaderBold = true;


                // Each cell gets w:tcPr with its width before its paragraph, since cell properties
                // must be the first child of w:tc.
                writer.WriteStartElement ("w:tc");


                writer.WriteStartElement ("w:tcPr");
                writer.WriteStartElement ("w:tcW");
                writer.WriteAttributeString("w:w", i == 0 ? "5576" : "2000");
                writer.WriteAttributeString("w:type", "dxa");
                writer.WriteEndElement();
                 writer.WriteEndElement();
                if (i == 0)
                {
                    CreateParagraph(ref writer, "center", "23", "" , "" , HeaderBold , "0" , "1");
                }
                else if (i == 1)
                {
                    CreateParagraph(ref writer, "center", "23", "", "Current Year", HeaderBold, "0", "1");
                }
                else if (i == 2)
                {
                    CreateParagraph(ref writer, "center", "23", "", "Previous Year", HeaderBold, "0", "1");
                }


                writer.WriteEndElement();
            }
             writer.WriteEndElement();
        }
        int fn = 0  ; //for footnote counter
        int tf = 0 ;  //for textual information counter
        // fn and tf number the markers in cell order, left to right and then top to bottom, and
        // the sections after the table count again in the same order so the numbers match.
        // Example: row 1 has only a previous-year footnote, and row 2 has current-year text plus a
        // current-year footnote. Row 1 then shows [F-1] and row 2 shows the Textual information
        // (1) reference. The footnote of row 2 is not counted.
        for (int j = SkipFirstRowinTable == true ? 1 : 0  ; j < dt.Rows.Count ; j++)
        {
            writer.WriteStartElement ("w:tr");
            writer.WriteAttributeString("w:rsidR", "009E3448");
            writer.WriteAttributeString("w:rsidTr", "009E3448");
            for (int i = 0 ; i <= 2;i++)
            {
                bool HeaderBold = false;
                if (HeaderFirstRow == true && j ==0 )
                {
                    HeaderBold  = true;
                }

                writer.WriteStartElement ("w:tc");


                writer.WriteStartElement ("w:tcPr");
                writer.WriteStartElement ("w:tcW");
                writer.WriteAttributeString("w:w", i == 0 ? "5576" : "2000");
                writer.WriteAttributeString("w:type", "dxa");
                writer.WriteEndElement();
                // Shading goes only to value cells; the label cell stays plain even on flagged
                // rows.
                if (dt.Rows [j] [dt .Columns .Count -1].ToString () =="1" && i !=0)
                {
                      writer.WriteStartElement("w:shd");
                      writer.WriteAttributeString("w:fill", "D9D9D9");
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
                // Each value cell follows a fixed priority. HTML text in column i+4 replaces the
                // value with a numbered reference. Otherwise a footnote in column i+2 puts a
                // superscript [F-n] marker before the formatted value. Otherwise the value is
                // formatted by its type tag alone.
                if (i == 0 )
                {
                    CreateParagraph(ref writer, "both", "23", "" , dt.Rows[j][i].ToString() , HeaderBold, "0" , "1");
                }
                else if (dt.Rows[j][i + 4].ToString() != "")
                {
                    tf = tf + 1;
                    CreateParagraph(ref writer, "both", "23", "", "[Textual information (" + tf + ") [See below]", HeaderBold, "0", "1");
                }
                else if (dt.Rows[j][i+2].ToString () != "")
                {
                    fn = fn + 1;
                    // The marker and the value are joined with " @ " so CreateParagraphSubSuper
                    // can split them. The split is at the first "@", so a value that itself
                    // contains "@" keeps it intact.
                    if (dt.Rows[j][dt.Columns.Count - 2].ToString() == "Date")
                    {
                        CreateParagraphSubSuper(ref writer, "right", "23", "", "[F-" + fn + "] @ " + XlsDate(dt.Rows[j][i].ToString()), HeaderBold, "0", "1");

                    }
                    else if (dt.Rows[j][dt.Columns.Count - 2].ToString() == "Monetary")
                    {
                        CreateParagraphSubSuper(ref writer, "right", "23", "", "[F-" + fn + "] @ " + dt.Rows[j][i].ToString(), HeaderBold, "0", "1");

                    }
                    else if (dt.Rows[j][dt.Columns.Count - 2].ToString() == "Decimal")
                    {
                        // For Decimal values the unit is chosen by the exact trimmed label. A
                        // label outside these lists gets the value with no unit.
                        string FieldName = dt .Rows [j][0].ToString ().Trim () ;
                        if (FieldName == "Nominal value per debenture" ||
FieldName == "Book value of debentures held by nominee or trustee of company" || FieldName == "Nominal amount of debentures held by nominee or trustee of company" || FieldName == "Face value units purchased"
)
                        {
                            CreateParagraphSubSuper(ref writer, "right", "23", "", "[F-" + fn + "] @ " + (dt.Rows[j][i].ToString().Trim() == "" ? "" : "[INR] " + dt.Rows[j][i].ToString()), HeaderBold, "0", "1");
                        }
                        else if (FieldName == "Number of debentures" ||
                              FieldName == "Number units purchased" || FieldName == "Number units sold" || FieldName == "Useful life of internally generated intangible assets" || FieldName == "Useful life of other intangible assets")
                        {
                            CreateParagraphSubSuper(ref writer, "right", "23", "", "[F-" + fn + "] @ " + (dt.Rows[j][i].ToString().Trim() == "" ? "" : "[No.] " + dt.Rows[j][i].ToString()), HeaderBold, "0", "1");
                        }
                        else if (FieldName == "Quantity of principal product or services (in UoM)" || FieldName == "Quantity of goods purchased or produced" || FieldName == "Quantity of goods sold" || FieldName == "Quantity of raw materials consumed" || FieldName == "Quantity of stock of goods")
                        {
                            CreateParagraphSubSuper(ref writer, "right", "23", "", "[F-" + fn + "] @ " + (dt.Rows[j][i].ToString().Trim() == "" ? "" : "[Qty] " + dt.Rows[j][i].ToString()), HeaderBold, "0", "1");
                        }
                        else
                        {
                            CreateParagraphSubSuper(ref writer, "right", "23", "", "[F-" + fn + "] @ " + dt.Rows[j][i].ToString(), HeaderBold, "0", "1");
                        }

                    }
                    else if (dt.Rows[j][dt.Columns.Count - 2].ToString() == "Pure")
                    {
                            // Pure values get a percent sign appended, so 12.5 becomes "12.5%". A
                            // blank value stays blank after the marker, so no lone unit or sign is
                            // shown.
                            CreateParagraphSubSuper(ref writer, "right", "23", "", "[F-" + fn + "] @ " + (dt.Rows[j][i].ToString().Trim() == "" ? "" : dt.Rows[j][i].ToString()+"%"), HeaderBold, "0", "1");
                    }
                    else if (dt.Rows[j][dt.Columns.Count - 2].ToString() == "perShare")
                    {
                        CreateParagraphSubSuper(ref writer, "right", "23", "", "[F-" + fn + "] @ " + (dt.Rows[j][i].ToString().Trim() == "" ? "" : "[INR/shares] " + dt.Rows[j][i].ToString()), HeaderBold, "0", "1");
                    }
                    else if (dt.Rows[j][dt.Columns.Count - 2].ToString() == "Shares")
                    {
                        CreateParagraphSubSuper(ref writer, "right", "23", "", "[F-" + fn + "] @ " + (dt.Rows[j][i].ToString().Trim() == "" ? "" : "[shares] " + dt.Rows[j][i].ToString()), HeaderBold, "0", "1");
                    }
                    else
                    {
                        // An unknown type tag is justified rather than right aligned, the same as
                        // plain text.
                        CreateParagraphSubSuper(ref writer, "both", "23", "", "[F-" + fn + "] @ " + dt.Rows[j][i].ToString(), HeaderBold, "0", "1");

                    }


                }
                else if (dt.Rows[j][dt.Columns.Count - 2].ToString() == "Date")
                {
                    // Dates go through XlsDate, so a non-empty value that cannot be parsed as a
                    // date throws here and stops the whole report.
                    CreateParagraph(ref writer, "right", "23", "", XlsDate(dt.Rows[j][i].ToString()), HeaderBold, "0", "1");

                }
                else if (dt.Rows[j][dt.Columns.Count - 2].ToString() == "Monetary")
                {
                    CreateParagraph(ref writer, "right", "23", "", dt.Rows[j][i].ToString(), HeaderBold, "0", "1");

                }
                else if (dt.Rows[j][dt.Columns.Count - 2].ToString() == "Decimal")
                {
                    // These are the same label lists and units as in the footnote branch above.
                    // Keep both in step when adding labels, or the same field will show a unit
                    // only when it has a footnote.
                    string FieldName = dt .Rows [j][0].ToString ().Trim () ;
                    if (FieldName == "Nominal value per debenture" ||
FieldName == "Book value of debentures held by nominee or trustee of company" || FieldName == "Nominal amount of debentures held by nominee or trustee of company" || FieldName == "Face value units purchased"
)
                    {
                        CreateParagraph(ref writer, "right", "23", "", dt.Rows[j][i].ToString().Trim() == "" ? "" : "[INR] " + dt.Rows[j][i].ToString(), HeaderBold, "0", "1");
                    }
                    else if (FieldName == "Number of debentures" ||
                        FieldName == "Number units purchased" || FieldName == "Number units sold" || FieldName == "Useful life of internally generated intangible assets" || FieldName == "Useful life of other intangible assets")
                    {
                        CreateParagraph(ref writer, "right", "23", "", dt.Rows[j][i].ToString().Trim() == "" ? "" : "[No.] " + dt.Rows[j][i].ToString(), HeaderBold, "0", "1");
                    }
                    else if (FieldName == "Quantity of principal product or services (in UoM)" || FieldName == "Quantity of goods purchased or produced" || FieldName == "Quantity of goods sold" || FieldName == "Quantity of raw materials consumed" || FieldName == "Quantity of stock of goods")
                    {
                        CreateParagraph(ref writer, "right", "23", "", dt.Rows[j][i].ToString().Trim() == "" ? "" : "[Qty] " + dt.Rows[j][i].ToString(), HeaderBold, "0", "1");
                    }
                    else
                    {
                        CreateParagraph(ref writer, "right", "23", "", dt.Rows[j][i].ToString(), HeaderBold, "0", "1");
                    }

                }
                else if (dt.Rows[j][dt.Columns.Count - 2].ToString() == "Pure")
                {
                    // Same rule as the footnote branch: a blank value gives an empty cell rather
                    // than a bare "%".
                    CreateParagraph(ref writer, "right", "23", "", dt.Rows[j][i].ToString().Trim() == "" ? "" : dt.Rows[j][i].ToString() + "%", HeaderBold, "0", "1");

                }
                else if (dt.Rows[j][dt.Columns.Count - 2].ToString() == "perShare")
                {
                    CreateParagraph(ref writer, "right", "23", "", dt.Rows[j][i].ToString().Trim() == "" ? "" : "[INR/shares] " + dt.Rows[j][i].ToString(), HeaderBold, "0", "1");

                }
                else if (dt.Rows[j][dt.Columns.Count - 2].ToString() == "Shares")
                {
                    CreateParagraph(ref writer, "right", "23", "", dt.Rows[j][i].ToString().Trim() == "" ? "" : "[shares] " + dt.Rows[j][i].ToString(), HeaderBold, "0", "1");

                }
                else
                {
                    CreateParagraph(ref writer, "both", "23", "", dt.Rows[j][i].ToString(), HeaderBold, "0", "1");
                }
                writer.WriteEndElement();



            }
             writer.WriteEndElement();
        }
         // Closes w:tbl. The footnote and textual sections follow as ordinary body paragraphs
         // after the table.
         writer.WriteEndElement();

        // Written only when at least one marker appeared. fn is reset so the list renumbers from 1
        // in the table's order.
        if (fn > 0)
        {
            fn = 0;
            // The heading is bold at size 24, with after spacing 2 and double line spacing.
            CreateParagraph(ref writer, "both", "24", "", "Footnotes", true, "2" , "2" );
            // This walk goes row by row, current year before previous year, in the same order the
            // markers were numbered in the table above. That is how "[F-n]" lines up with item n
            // here. A cell showing textual information has no marker, so its footnote is left
            // out.
            for (int j = SkipFirstRowinTable == true ? 1 : 0  ; j < dt.Rows.Count ; j++)
            {
                if (dt.Rows[j][3].ToString() != "" && dt.Rows[j][5].ToString() == "")
                {
                    fn = fn + 1;
                    CreateParagraph(ref writer, "both", "23", "", fn + ". " + dt.Rows[j][3].ToString(), false, "0", "1");
                }
                if (dt.Rows[j][4].ToString() != "" && dt.Rows[j][6].ToString() == "")
                {
                    fn = fn + 1;
                    CreateParagraph(ref writer, "both", "23", "", fn + ". " + dt.Rows[j][4].ToString(), false, "0", "1");
                }
            }

        }


        // Each textual section writes the number used in the table as a centred heading, then the
        // row label, then the HTML content converted by WriteHTML. A row's current year text comes
        // before its previous year text, as in the table.
        if (tf > 0)
        {
            tf = 0;
            for (int j = SkipFirstRowinTable == true ? 1 : 0; j < dt.Rows.Count; j++)
            {
                if (dt.Rows[j][5].ToString() != "")
                {
                    tf = tf + 1;
                    CreateParagraph(ref writer, "center", "24", "", "Textual information (" + tf + ")", true, "2", "2");
                    CreateParagraph(ref writer, "center", "23", "", dt.Rows[j][0].ToString(), true, "0", "2");
                    // WriteHTML writes body-level paragraphs and tables, so this call must stay
                    // outside any open w:tbl.
                    WriteHTML(ref writer, dt.Rows[j][5].ToString());
                }
                if (dt.Rows[j][6].ToString() != "")
                {
                    tf = tf + 1;
                    CreateParagraph(ref writer, "center", "24", "", "Textual information (" + tf + ")", true, "2", "2");
                    CreateParagraph(ref writer, "center", "23", "", dt.Rows[j][0].ToString(), true, "0", "2");
                    WriteHTML(ref writer, dt.Rows[j][6].ToString());
                }
            }
        }
    }

    /// <summary>
    /// Splits a pivoted table wider than three record columns into several tables of at most three
    /// columns each. With Recount 7, TotalTable is 7 / 3 = 2, raised to 3 by the remainder. The
    /// chunks get counts 3, 3 and 1 with start offsets 0, 3 and 6. With Recount 6 the last chunk is
    /// full, giving 3 and 3. The LR parameter shadows the field of the same name. The int last
    /// argument selects the other overload; a string there would recurse into this one.
    /// </summary>
    protected void CreateTableTupple(ref XmlTextWriter writer, DataTable dt, bool HeaderFirstRow, bool SkipFirstRowinTable, int Recount  , string LR)
    {
        if (Recount > 3)
        {
            int TotalTable = Recount / 3;
            if (Recount % 3 != 0)
            {
                TotalTable++;
            }
            for (int j = 0; j < TotalTable; j++)
            {
                // The title and rounding line are written here before every chunk but the first.
                // The caller has already written them for the first table.
                if (j > 0)
                {
                    // dt.Rows[0][0] is the label of the first structure row, the same text
                    // SheetWrite writes as the heading above the first chunk.
                    CreateParagraph(ref writer, "center", "23", "Times New Roman", dt.Rows[0][0].ToString(), true, "0", "0");
                    CreateParagraph(ref writer, "right", "18", "Times New Roman", "Unless otherwise specified, all Amount values are in " +  LR  + " of INR", false, "0", "1");
                }
                if (j == TotalTable - 1)
                {
                    if (Recount % 3 == 0)
                    {
                        CreateTableTupple(ref writer, dt, HeaderFirstRow, SkipFirstRowinTable, 3, j * 3);
                    }
                    else
                    {

                        CreateTableTupple(ref writer, dt, HeaderFirstRow, SkipFirstRowinTable, Recount % 3, j * 3);
                    }
                }
                else
                {

                    CreateTableTupple(ref writer, dt, HeaderFirstRow, SkipFirstRowinTable, 3, j * 3);

                }
            }
        }
        else
        {
            // Three or fewer records fit in one table starting at record column 1. SheetWrite
            // returns before calling with zero records.
            CreateTableTupple(ref writer, dt, HeaderFirstRow, SkipFirstRowinTable, Recount, 0);
        }
    }
    /// <summary>
    /// Writes one pivoted table: a label column followed by Recount record columns, taken from the
    /// dt columns named StratCol + 1 through StratCol + Recount. dt is the structure table
    /// SheetWrite built and is read by the names Label, DisplayinReport, CalculatedField and
    /// Datatype. The header shows the record numbers, so the second chunk of a seven-record sheet
    /// is headed 4, 5 and 6.
    /// </summary>
    protected void CreateTableTupple(ref XmlTextWriter writer, DataTable dt, bool HeaderFirstRow, bool SkipFirstRowinTable, int Recount , int StratCol )
    {
        writer.WriteStartElement("w:tbl");
        writer.WriteStartElement("w:tblPr");
        writer.WriteStartElement("w:tblStyle");
        writer.WriteAttributeString("w:val", "TableGrid");
        writer.WriteEndElement();
        writer.WriteStartElement("w:tblW");
        writer.WriteAttributeString("w:w", "0");
        writer.WriteAttributeString("w:type", "auto");
        writer.WriteEndElement();
        writer.WriteStartElement("w:tblLook");
        writer.WriteAttributeString("w:val", "04A0");
        writer.WriteAttributeString("w:firstRow", "1");
        writer.WriteAttributeString("w:lastRow", "0");
        writer.WriteAttributeString("w:firstColumn", "1");
        writer.WriteAttributeString("w:lastColumn", "0");
        writer.WriteAttributeString("w:noHBand", "0");
        writer.WriteAttributeString("w:noVBand", "1");
        writer.WriteEndElement();

        writer.WriteEndElement();

        // The label column is 4576 wide and the remaining 5000 is shared by integer division. With
        // Recount 3 each column gets 1666, giving 9574 in all. The loop runs Recount + 1 times,
        // once for the label column.
        for (int i = 0; i <= Recount; i++)
        {
            writer.WriteStartElement("w:gridCol");
            writer.WriteAttributeString("w:w", i == 0 ? "4576" : (5000 / Recount).ToString ());
            writer.WriteEndElement();
        }
        bool IsHeader = true;

        if (IsHeader == true)
        {
            writer.WriteStartElement("w:tr");
            writer.WriteAttributeString("w:rsidR", "009E3448");
            writer.WriteAttributeString("w:rsidTr", "009E3448");
            for (int i = 0; i <= Recount ; i++)
            {
                bool HeaderBold = true;


                writer.WriteStartElement("w:tc");


                writer.WriteStartElement("w:tcPr");
                writer.WriteStartElement("w:tcW");
                writer.WriteAttributeString("w:w", i == 0 ? "4576" : (5000 / Recount).ToString());
                writer.WriteAttributeString("w:type", "dxa");
                writer.WriteEndElement();
                writer.WriteEndElement();
                if (i == 0)
                {
                    CreateParagraph(ref writer, "center", "23", "", "", HeaderBold, "0", "1");
                }
                else
                {
                    CreateParagraph(ref writer, "center", "23", "",( i + StratCol).ToString (), HeaderBold, "0", "1");
                }


                writer.WriteEndElement();
            }
            writer.WriteEndElement();

           
        }

        // With SkipFirstRowinTable true, as SheetWrite passes, structure row 0 is left out here;
        // its label is the heading written above the table.
        for (int j = SkipFirstRowinTable == true ? 1 : 0; j < dt.Rows.Count; j++)
        {
            // DisplayinReport is "1" for rows holding a value in any record of this year and for
            // abstract headings above such rows; other rows are left out.
            if (dt.Rows[j]["DisplayinReport"].ToString()  == "1")
            {
                writer.WriteStartElement("w:tr");
                writer.WriteAttributeString("w:rsidR", "009E3448");
                writer.WriteAttributeString("w:rsidTr", "009E3448");
                for (int i = 0; i <= Recount ; i++)
                {
                    bool HeaderBold = false;
                    if (HeaderFirstRow == true && j == 0)
                    {
                        HeaderBold = true;
                    }

                    writer.WriteStartElement("w:tc");


                    writer.WriteStartElement("w:tcPr");
                    writer.WriteStartElement("w:tcW");
                    writer.WriteAttributeString("w:w", i == 0 ? "4576" : (5000 / Recount).ToString());
                    writer.WriteAttributeString("w:type", "dxa");
                    writer.WriteEndElement();
                    if (dt.Rows[j]["CalculatedField"].ToString() == "1" && i != 0)
                    {
                        writer.WriteStartElement("w:shd");
                        writer.WriteAttributeString("w:fill", "D9D9D9");
                        writer.WriteEndElement();
                    }

                    writer.WriteEndElement();
                    // The type is read through "Datatype" while the structure query names the
                    // column DataType. DataTable column lookup falls back to a case-insensitive
                    // match, so both refer to the same column.
                    if (i == 0)
                    {
                        CreateParagraph(ref writer, "both", "23", "", dt.Rows[j]["Label"].ToString (), HeaderBold, "0", "1");
                    }
                    else if (dt.Rows[j]["Datatype"].ToString() == "Date")
                    {
                        // (i + StratCol).ToString() names the added record column, for example "5"
                        // for the second value cell of the chunk that starts at 3.
                        CreateParagraph(ref writer, "right", "23", "", XlsDate(dt.Rows[j][(i + StratCol).ToString()].ToString()), HeaderBold, "0", "1");

                    }
                    else if (dt.Rows[j]["Datatype"].ToString() == "Monetary")
                    {
                        CreateParagraph(ref writer, "right", "23", "", dt.Rows[j][(i + StratCol).ToString()].ToString(), HeaderBold, "0", "1");

                    }
                    else if (dt.Rows[j]["Datatype"].ToString() == "Decimal")
                    {
                        // dt.Rows[j][0] is the Label column here, so the unit lists compare
                        // against the trimmed label, just as in CreateTable.
                        string FieldName = dt.Rows[j][0].ToString().Trim();
                        if (FieldName == "Nominal value per debenture" ||
FieldName == "Book value of debentures held by nominee or trustee of company" || FieldName == "Nominal amount of debentures held by nominee or trustee of company" || FieldName == "Face value units purchased"
)
                        {
                            CreateParagraph(ref writer, "right", "23", "", dt.Rows[j][(i + StratCol).ToString()].ToString().Trim() == "" ? "" : "[INR] " + dt.Rows[j][(i + StratCol).ToString()].ToString(), HeaderBold, "0", "1");
                        }
                        else if (FieldName == "Number of debentures" ||
                        FieldName == "Number units purchased" || FieldName == "Number units sold" || FieldName == "Useful life of internally generated intangible assets" || FieldName == "Useful life of other intangible assets")
                        {
                            CreateParagraph(ref writer, "right", "23", "", dt.Rows[j][(i + StratCol).ToString()].ToString().Trim() == "" ? "" : "[No.] " + dt.Rows[j][(i + StratCol).ToString()].ToString(), HeaderBold, "0", "1");
                        }
                        else if (FieldName == "Quantity of principal product or services (in UoM)" || FieldName == "Quantity of goods purchased or produced" || FieldName == "Quantity of goods sold" || FieldName == "Quantity of raw materials consumed" || FieldName == "Quantity of stock of goods")
                        {
                            CreateParagraph(ref writer, "right", "23", "", dt.Rows[j][(i + StratCol).ToString()].ToString().Trim() == "" ? "" : "[Qty] " + dt.Rows[j][(i + StratCol).ToString()].ToString(), HeaderBold, "0", "1");
                        }
                        else
                        {
                            CreateParagraph(ref writer, "right", "23", "", dt.Rows[j][(i + StratCol).ToString()].ToString(), HeaderBold, "0", "1");
                        }

                    }
                    else if (dt.Rows[j]["Datatype"].ToString() == "Pure")
                    {
                        CreateParagraph(ref writer, "right", "23", "", dt.Rows[j][(i + StratCol).ToString()].ToString().Trim() == "" ? "" : dt.Rows[j][(i + StratCol).ToString()].ToString() + "%", HeaderBold, "0", "1");

                    }
                    else if (dt.Rows[j]["Datatype"].ToString() == "perShare")
                    {
                        CreateParagraph(ref writer, "right", "23", "", dt.Rows[j][(i + StratCol).ToString()].ToString().Trim() == "" ? "" : "[INR/shares] " + dt.Rows[j][(i + StratCol).ToString()].ToString(), HeaderBold, "0", "1");

                    }
                    else if (dt.Rows[j]["Datatype"].ToString() == "Shares")
                    {
                        CreateParagraph(ref writer, "right", "23", "", dt.Rows[j][(i + StratCol).ToString()].ToString().Trim() == "" ? "" : "[shares] " + dt.Rows[j][(i + StratCol).ToString()].ToString(), HeaderBold, "0", "1");

                    }
                    else
                    {
                        CreateParagraph(ref writer, "both", "23", "", dt.Rows[j][(i + StratCol).ToString()].ToString(), HeaderBold, "0", "1");
                    }
                    writer.WriteEndElement();



                }
                writer.WriteEndElement();
            }
        }
        writer.WriteEndElement();


    }

    /// <summary>
    /// Turns date text into day/month/year, or returns "" for an empty string. A DBNull cell
    /// reaches here as "" through ToString and so gives "". Convert.ToDateTime parses with the
    /// current culture and throws FormatException on text it cannot read. The "/" in the format is
    /// the culture's date separator, so in a culture that uses "/" the input 2015-03-31 gives
    /// 31/03/2015.
    /// </summary>
    protected string XlsDate(string cDate)
    {
        if (cDate  != "")
        {
            return Convert.ToDateTime(cDate).ToString("dd/MM/yyyy");
        }
        return "";
    }

    /// <summary>
    /// Doubles single quotes so the value can sit inside a quoted SQL string literal; null gives
    /// "". For example it's becomes it''s.
    /// </summary>
    protected string SqlText(string Value)
    {
        return Value == null ? "" : Value.Replace("'", "''");
    }

    /// <summary>
    /// Wraps a name in square brackets for use as a SQL identifier, doubling any "]" inside, so a]b
    /// becomes [a]]b]. Null gives [], an empty name.
    /// </summary>
    private static string SqlName(string Name)
    {
        return "[" + (Name ?? "").Replace("]", "]]") + "]";
    }

    /// <summary>
    /// Reduces a comma-separated list to the items that parse as 64-bit integers, rewritten in
    /// invariant form and joined by commas. For " 12, x ,7,-3" the result is "12,7,-3". Items that
    /// are not integers or that overflow long are dropped, and null or empty input gives "". Only
    /// digits, signs and commas reach the NOT IN list built from this.
    /// </summary>
    private static string SqlIdList(string List)
    {
        List<string> ids = new List<string>();
        foreach (string item in (List ?? "").Split(','))
        {
            long id;
            if (long.TryParse(item.Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out id))
            {
                ids.Add(id.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
        }
        return string.Join(",", ids);
    }

    #endregion
    /// <summary>
    /// Builds the report for one client, year, consolidation flag and report type. Returns
    /// "&lt;docx name&gt;*&lt;download name&gt;", or "" when no client row is found, the work file
    /// cannot be opened or packing yields nothing. Steps run in order: read general data and set
    /// LR, CINNo and ParentChildList; open the XML file; write headings, sheets and section
    /// settings; close; pack. FinYear is expected as two years joined by a dash, such as 2014-2015.
    /// Characters 5 to 8 give 2015 for the file name, and SheetWrite subtracts one from each half.
    /// </summary>
    public string CreateDocx(string CompID, string ClientId, string FinYear, string IsConsolidated, string RepType)
    {
        // The XML work file is created in this folder, which is made below if missing, and
        // SaveFile places the packed .docx under the same path.
        string Attachmentpath = HttpContext.Current.Server.MapPath("~/attachments");
        string FileName = "";
        DataSet dsm;
        // The general data is joined for the requested year only. The LEFT join keeps a client
        // with no 610000 data for that year, but then those fields come back empty.
        Hashtable year = new Hashtable();
        year.Add("FinYear", FinYear);
        dsm = objMain.GetDataSet("select * from dbo.vwclientmaster CM LEFT join dbo.tblMCA610000 GM on CM.nClientId =GM.nClientId AND CM.uCompID=GM.uCompID AND GM.sFinYear=@FinYear WHERE CM.nClientId='" + SqlText(ClientId) + "' AND CM.uCompID='" + SqlText(CompID) + "' ORDER BY sFinYear desc ", CommandType.Text, year);
        // Only the first row is used. If the client is missing, the method returns "" before any
        // file is created.
        if (dsm.Tables[0].Rows.Count == 0)
        {
            return "";
        }
        // These three texts decide below which income statement, balance sheet and cash flow
        // tables are written.
        string TypeofCashFlowStatement = dsm.Tables[0].Rows[0]["TypeofCashFlowStatement"].ToString();
        string TypeofBalancesheet = dsm.Tables[0].Rows[0]["TypeofBalancesheet"].ToString();
        string TypeOfIncomeStatement = dsm.Tables[0].Rows[0]["TypeOfIncomeStatement"].ToString();
        string CompanyName = dsm.Tables[0].Rows[0]["sCompanyName"].ToString();
        string StartDate = XlsDate(dsm.Tables[0].Rows[0]["DateOfStartOfReportingPeriod"].ToString());
        string EndDate = XlsDate(dsm.Tables[0].Rows[0]["DateOfEndOfReportingPeriod"].ToString());
        LR = dsm.Tables[0].Rows[0]["LevelOfRoundingUsedInFinancialStatements"].ToString();
        CINNo = dsm.Tables[0].Rows[0]["sCIN"].ToString();
        // For RepType BS, FinYear 2014-2015, IsConsolidated "0" and a CIN value C, this gives
        // BS_2015_STD_C.docx. Any IsConsolidated other than "0" is named and titled as
        // consolidated.
        FileName = RepType + "_" + FinYear.Substring (5,4) + "_" + (IsConsolidated == "0" ? "STD" : "CON") + "_" +  CINNo + ".docx";
         Hashtable para = new Hashtable();
         para.Clear();
         para.Add("Action", "Report");
         // new Guid throws FormatException when CompID is not in GUID form; this happens before
         // any file is opened.
         para.Add("CompID", new System.Guid (CompID));
         para.Add("ClientId", ClientId);
         para.Add("FinYear", FinYear);
         para.Add("nIsConsolidate", IsConsolidated);
         DataTable Childtb = objMain.GetDataTable("spMCAPreChildExe", CommandType.StoredProcedure, para);
         // Only the first cell of the first row is kept; SheetWrite reads it for every sheet of
         // this report.
         if (Childtb.Rows.Count > 0)
         {
             ParentChildList = Childtb.Rows[0][0].ToString();
         }
         else
         {
             ParentChildList = "";
         }

        if (!Directory.Exists(Attachmentpath))
        {
            Directory.CreateDirectory(Attachmentpath);
        }
        
        // The work file name combines year, company and client ids with the current time, with ":"
        // and "/" replaced. Exports made in different seconds therefore get separate work files.
        // The time text follows the current culture and may still contain spaces.
        string path = Attachmentpath + "\\" + "WD_" + FinYear + CompID + ClientId + "-" + DateTime.Now.ToString().Replace(":", "-").Replace("/", "-") + ".xml";
        XmlTextWriter writer;
        try
        {
            // Opening the file creates or overwrites it; any failure here returns "" without
            // writing anything.
            writer = new XmlTextWriter(path, Encoding.UTF8);
        }
        catch (Exception ex)
        {
            return "";
        }

        // WriteStartDocument(true) adds standalone="yes" to the XML declaration.
        writer.WriteStartDocument(true);
        // Namespace declarations are written as plain attributes on the root element. mc:Ignorable
        // lists w14 and wp14, so a reader that does not know those namespaces may ignore content
        // in them.
        writer.WriteStartElement("w:document");
        writer.WriteAttributeString("xmlns:wpc", "http://schemas.microsoft.com/office/word/2010/wordprocessingCanvas");
        writer.WriteAttributeString("xmlns:mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
        writer.WriteAttributeString("xmlns:o", "urn:schemas-microsoft-com:office:office");
        writer.WriteAttributeString("xmlns:r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        writer.WriteAttributeString("xmlns:m", "http://schemas.openxmlformats.org/officeDocument/2006/math");
        writer.WriteAttributeString("xmlns:v", "urn:schemas-microsoft-com:vml");
        writer.WriteAttributeString("xmlns:wp14", "http://schemas.microsoft.com/office/word/2010/wordprocessingDrawing");
        writer.WriteAttributeString("xmlns:wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        writer.WriteAttributeString("xmlns:w10", "urn:schemas-microsoft-com:office:word");
        writer.WriteAttributeString("xmlns:w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        writer.WriteAttributeString("xmlns:w14", "http://schemas.microsoft.com/office/word/2010/wordml");
        writer.WriteAttributeString("xmlns:wpg", "http://schemas.microsoft.com/office/word/2010/wordprocessingGroup");
        writer.WriteAttributeString("xmlns:wpi", "http://schemas.microsoft.com/office/word/2010/wordprocessingInk");
        writer.WriteAttributeString("xmlns:wne", "http://schemas.microsoft.com/office/word/2006/wordml");
        writer.WriteAttributeString("xmlns:wps", "http://schemas.microsoft.com/office/word/2010/wordprocessingShape");
        writer.WriteAttributeString("mc:Ignorable", "w14 wp14");
        // Everything from here to the section settings is body content, written in document order.
        writer.WriteStartElement("w:body");
        CreateParagraph(ref writer, "center", "26", "Times New Roman", CompanyName, true, "0", "1");
        CreateParagraph(ref writer, "center", "24", "Times New Roman", CINNo, false, "0", "1");
        // Any RepType other than "BS" is titled as a profit and loss statement. "-1" leaves the
        // after spacing at its default.
        CreateParagraph(ref writer, "center", "23", "Times New Roman", (IsConsolidated == "0" ? "Standalone" : "Consolidate") + (RepType == "BS" ? " Balance Sheet" : " Profit and Loss Statement") + " for period " + StartDate + " to " + EndDate, false, "-1", "1");
        try
        {
            para.Clear();
            para.Add("ReportType", RepType);
            para.Add("CompId", new System.Guid (CompID));
            para.Add("ClientId", ClientId);
            para.Add("FinYear", FinYear);
            para.Add("IsConsolidated", IsConsolidated);
            // spCustomReportlist gives the tables chosen for this report, in the order they are
            // written, with their TableName and FormID.
            dsm = objMain.GetDataSet("spCustomReportlist", CommandType.StoredProcedure, para);
            // With no chosen tables, the body holds only the three heading lines and the section
            // settings.
            if (dsm.Tables[0].Rows.Count > 0)
            {
                
                // The general information sheet always comes first, with no page break before it,
                // through the three-column path.
                SheetWrite("tblMCA610000", "610000", ref writer, CompID, ClientId, FinYear, IsConsolidated, false);

                if (RepType == "PL")
                {
                    // Profit and loss reports also get the principal products table as pivoted
                    // records. Both tables are skipped in the loop below so neither is written
                    // twice.
                    SheetWrite("tblMCA610000_DisclosureOfPrincipalProductOrServicesAbstract", "610000", ref writer, CompID, ClientId, FinYear, IsConsolidated, true, true);
                }
                for (int j = 0; j <= dsm.Tables[0].Rows.Count - 1; j++)
                {
                    // IndexOf returns -1 when "_Part" is absent and 0 only when the name starts
                    // with it. Any name with "_Part" after its first character is left out.
                    if (dsm.Tables[0].Rows[j]["TableName"].ToString().IndexOf("_Part") <= 0)
                    {
                        if (dsm.Tables[0].Rows[j]["TableName"].ToString() == "tblMCA610000_DisclosureOfPrincipalProductOrServicesAbstract")
                        {
                        }
                        else if (dsm.Tables[0].Rows[j]["TableName"].ToString() == "tblMCA610000")
                        {
                        }

                        else if (dsm.Tables[0].Rows[j]["TableName"].ToString() == "tblMCA100100_DetailsOfEveryClassOfShareCapital" ||
                            dsm.Tables[0].Rows[j]["TableName"].ToString() == "tblMCA101600_DetailsOfEveryClassOfShareCapitalIssuedDuringPeriod" ||
                            dsm.Tables[0].Rows[j]["TableName"].ToString() == "tblMCA101600_DetailsOfEveryClassOfDebenture" ||
                             dsm.Tables[0].Rows[j]["TableName"].ToString() == "tblMCA200300_DetailsOfGoods" ||
                            dsm.Tables[0].Rows[j]["TableName"].ToString() == "tblMCA200300_DetailsOfRawMaterialsConsumed" ||
                            dsm.Tables[0].Rows[j]["TableName"].ToString() == "tblMCA400700_DetailsOfAmalgamation" ||
                            dsm.Tables[0].Rows[j]["TableName"].ToString() == "tblMCA400900_DetailsOfPrimarySegments" ||
                            dsm.Tables[0].Rows[j]["TableName"].ToString() == "tblMCA400900_DetailsOfSecondarySegments" ||
                            dsm.Tables[0].Rows[j]["TableName"].ToString() == "tblMCA401000_DetailsOfRelatedPartyTransactions" ||
                            dsm.Tables[0].Rows[j]["TableName"].ToString() == "vwDetailsofamountandnatureofrelatedpartytransactions" ||
                            dsm.Tables[0].Rows[j]["TableName"].ToString() == "tblMCA401300_DetailsOfSubsidiaries" ||
                            dsm.Tables[0].Rows[j]["TableName"].ToString() == "tblMCA401500_DetailsOfInvestmentsInAssociates" ||
                            dsm.Tables[0].Rows[j]["TableName"].ToString() == "tblMCA401600_DetailsOfInvestmentsInJointVentures" ||
                            dsm.Tables[0].Rows[j]["TableName"].ToString() == "tblMCA402100_DetailsOfBalancesWithForeignBanks" ||
                            dsm.Tables[0].Rows[j]["TableName"].ToString() == "tblMCA402200_DetailsOfAmountsDueToMicroSmallMediumEnterprises" ||
                             dsm.Tables[0].Rows[j]["TableName"].ToString() == "tblMCA402500_AcquisitionAndDisposalOfCurrentInvestments" ||
                            dsm.Tables[0].Rows[j]["TableName"].ToString() == "vwAuditor" ||
                            dsm.Tables[0].Rows[j]["TableName"].ToString() == "vwDirector630000" ||
                            dsm.Tables[0].Rows[j]["TableName"].ToString() == "vwDirector640000" ||
                            dsm.Tables[0].Rows[j]["TableName"].ToString() == "tblMCA640000_DetailsOfManagerSigningBalanceSheet" ||
                            dsm.Tables[0].Rows[j]["TableName"].ToString() == "vwDirector402300"

                            )
                        {
                            // The listed tables hold repeating records, so they use the pivoted
                            // layout, with a page break before each year's part.
                            SheetWrite(dsm.Tables[0].Rows[j]["TableName"].ToString(), dsm.Tables[0].Rows[j]["FormID"].ToString(), ref writer, CompID, ClientId, FinYear, IsConsolidated, true, true);

                        }
                        else if (dsm.Tables[0].Rows[j]["TableName"].ToString() == "tblMCA200000" || dsm.Tables[0].Rows[j]["TableName"].ToString() == "tblMCA200010")
                        {

                            // Only one income statement layout is written: 200000 when the type is
                            // "main" in any letter case, otherwise 200010.
                            if (dsm.Tables[0].Rows[j]["TableName"].ToString() == "tblMCA200000" && TypeOfIncomeStatement.ToLower() == "main")
                            {
                                SheetWrite(dsm.Tables[0].Rows[j]["TableName"].ToString(), dsm.Tables[0].Rows[j]["FormID"].ToString(), ref writer, CompID, ClientId, FinYear, IsConsolidated, true);
                            }
                            else if (dsm.Tables[0].Rows[j]["TableName"].ToString() == "tblMCA200010" && TypeOfIncomeStatement.ToLower() != "main")
                            {
                                SheetWrite(dsm.Tables[0].Rows[j]["TableName"].ToString(), dsm.Tables[0].Rows[j]["FormID"].ToString(), ref writer, CompID, ClientId, FinYear, IsConsolidated, true);
                            }
                        }
                        else if (dsm.Tables[0].Rows[j]["TableName"].ToString() == "tblMCA100000" || dsm.Tables[0].Rows[j]["TableName"].ToString() == "tblMCA100010")
                        {

                            // The balance sheet texts are compared after ToLower. If the type
                            // matches neither text, no balance sheet is written at all.
                            if (dsm.Tables[0].Rows[j]["TableName"].ToString() == "tblMCA100000" && TypeofBalancesheet.ToLower() == "sources and application of funds [vertical format]")
                            {
                                SheetWrite(dsm.Tables[0].Rows[j]["TableName"].ToString(), dsm.Tables[0].Rows[j]["FormID"].ToString(), ref writer, CompID, ClientId, FinYear, IsConsolidated, true);
                            }
                            else if (dsm.Tables[0].Rows[j]["TableName"].ToString() == "tblMCA100010" && TypeofBalancesheet.ToLower() == "total assets and liabilities [horizontal format]")
                            {
                                SheetWrite(dsm.Tables[0].Rows[j]["TableName"].ToString(), dsm.Tables[0].Rows[j]["FormID"].ToString(), ref writer, CompID, ClientId, FinYear, IsConsolidated, true);
                            }
                        }
                        else if (dsm.Tables[0].Rows[j]["TableName"].ToString() == "tblMCA300000" || dsm.Tables[0].Rows[j]["TableName"].ToString() == "tblMCA300010")
                        {

                            // Cash flow is compared case-sensitively. Exactly "Direct Method"
                            // picks 300010; any other value, including empty, picks 300000.
                            if (dsm.Tables[0].Rows[j]["TableName"].ToString() == "tblMCA300010" && TypeofCashFlowStatement == "Direct Method")
                            {
                                SheetWrite(dsm.Tables[0].Rows[j]["TableName"].ToString(), dsm.Tables[0].Rows[j]["FormID"].ToString(), ref writer, CompID, ClientId, FinYear, IsConsolidated, true);
                            }
                            else if (dsm.Tables[0].Rows[j]["TableName"].ToString() == "tblMCA300000" && TypeofCashFlowStatement != "Direct Method")
                            {
                                SheetWrite(dsm.Tables[0].Rows[j]["TableName"].ToString(), dsm.Tables[0].Rows[j]["FormID"].ToString(), ref writer, CompID, ClientId, FinYear, IsConsolidated, true);

                            }



                        }
                        else
                        {
                            // Every other chosen table uses the three-column layout, with a page
                            // break before it.
                            SheetWrite(dsm.Tables[0].Rows[j]["TableName"].ToString(), dsm.Tables[0].Rows[j]["FormID"].ToString(), ref writer, CompID, ClientId, FinYear, IsConsolidated, true);
                        }
                    }
                }
            }
            // The section settings must come after all body content.
            CreatePageSetting(ref writer);
            // Closes w:body; w:document is closed after the try block.
            writer.WriteEndElement();
        }
        catch
        {
            // A report that fails on the way still releases its file before the error goes on.
            writer.Close();
            throw;
        }

        writer.WriteEndElement();

        writer.Close();
        // SaveFile returns "" if the work file is missing, and then this method returns "" as
        // well.
        string Result = SaveFile(path);
        if (Result != "")
        {
            // The stored .docx name and the download name are joined with "*".
            return Result + "*" + FileName;
        }

        return "";
    }

    #region "WriteWord"
    /// <summary>
    /// Writes a paragraph whose only run is a page break, followed by an empty paragraph, so the
    /// next heading starts at the top of a new page.
    /// </summary>
    protected void PageBreak(ref XmlTextWriter writer )
    {
        writer.WriteStartElement("w:p");
           writer.WriteAttributeString( "w:rsidR",  "001E694B" );
            writer.WriteAttributeString ("w:rsidRDefault", "001E694B" );
            writer.WriteStartElement ("w:r");
         writer .WriteStartElement ("w:br");
         writer.WriteAttributeString("w:type", "page");
              writer.WriteEndElement();   
              writer.WriteEndElement(); 

         writer.WriteEndElement(); 

        writer.WriteStartElement("w:p");
         writer .WriteAttributeString ("w:rsidR", "001E694B");
              writer.WriteAttributeString("w:rsidRDefault", "001E694B");
              writer.WriteEndElement(); 

    }

    /// <summary>
    /// Writes one sheet in the three-column layout from the data spDocExport returns for the table.
    /// Row 0 of that data supplies the heading and is skipped in the table. A result with only that
    /// row, or none, writes nothing, not even the page break. The 610000 form is always requested
    /// with nIsConsolidate 0, so consolidated reports show the standalone general data.
    /// </summary>
    protected void SheetWrite(string TableName, string FormName ,  ref XmlTextWriter writer , string CompID, string ClientId, string FinYear, string IsConsolidated ,  bool BeforePageBreak  )
    {
        Hashtable para = new Hashtable();
        para.Clear();
        para.Add("uCompID", CompID);
        para.Add("nClientId", ClientId);
        para.Add("sCYear", FinYear);
        // ParentChildList goes to the procedure as one whole text parameter, not reduced to
        // integers as in the tuple path.
        para.Add("ParentChildList", ParentChildList.Trim());
        if (FormName == "610000")
        {
            para.Add("nIsConsolidate", 0);
        }
        else
        {
            para.Add("nIsConsolidate", IsConsolidated);
        }
        para.Add("FormName", FormName);
        para.Add("Tablename", TableName);
        DataSet Docexport = objMain.GetDataSet("spDocExport", CommandType.StoredProcedure, para);
        if (Docexport.Tables[0].Rows.Count <= 1)
        {
            return;
        }
        if (BeforePageBreak == true)
        {
            PageBreak(ref writer);
        }
        CreateParagraph(ref writer, "center", "23", "Times New Roman", Docexport.Tables[0].Rows[0][0].ToString(), true, "-1", "1");
        CreateParagraph(ref writer, "right", "18", "Times New Roman", "Unless otherwise specified, all Amount values are in " + LR + " of INR", false, "0", "1");
        CreateTable(ref writer, Docexport.Tables[0], false, true);
    }

    /// <summary>
    /// Writes one sheet of repeating records as pivoted tables, once for the current year and once
    /// for the previous year. For each year it reads the records and the label structure from
    /// tblMCAStracture, then adds one column per record named 1, 2, 3 and so on. It copies each
    /// field value into its structure row, marks which rows to show and hands the result to
    /// CreateTableTupple. If the current year has no records nothing is written; if only the
    /// previous year is empty, the current year part stays.
    /// </summary>
    protected void SheetWrite(string TableName, string FormName, ref XmlTextWriter writer, string CompID, string ClientId, string FinYear, string IsConsolidated, bool BeforePageBreak, bool IsTupple)
    {
        //*****************FirstRow***********************

        string FirstRow = " sFinYear='" + SqlText(FinYear) + "' ";

        string ChildNotinList = "";
        // Only integer ids from ParentChildList reach the NOT IN filter; structure rows with those
        // ids are left out of both years.
        string ChildIdList = SqlIdList(ParentChildList);
        if (ChildIdList != "")
        {
            ChildNotinList = " and  nID not in(" + ChildIdList + ") ";
        }

        // Records come in nID order, which becomes the order of the numbered columns.
        DataSet tblVal = objMain.GetDataSet("select * from dbo." + SqlName(TableName) + " WHERE nIsConsolidate ='" + SqlText(IsConsolidated) + "' and nClientId='" + SqlText(ClientId) + "' AND uCompID='" + SqlText(CompID) + "' AND " + FirstRow + " order by sFinYear desc,nID");
        if (tblVal.Tables[0].Rows.Count == 0)
        {
            return;
        }
        // The structure query yields seven columns in a fixed order: Label, FieldName, an empty
        // DisplayinReport, Abstract, Level, DataType and CalculatedField. Level is the 1-based
        // position of the first non-blank character of the label divided by two, so a label with
        // four leading spaces gives 5 / 2 = 2.
        DataSet zDs = objMain.GetDataSet("select Label,FieldName,'' as DisplayinReport,Abstract,CHARINDEX(left(ltrim(label),1),label,0)/2 'Level' ,DataType,CalculatedField from dbo.tblMCAStracture where FormName='" + SqlText(FormName) + "' and TableName='" + SqlText(TableName) + "' " + ChildNotinList + " order by nID");

        // ColCount is taken before the record columns are added. Record j, counted from 0,
        // therefore lands at index ColCount + j, which is the column named j + 1.
        int ColCount = zDs.Tables[0].Columns.Count;
        if (BeforePageBreak == true)
        {
            PageBreak(ref writer);
        }
        // The heading is the label of the first structure row, so zDs must have at least one row.
        CreateParagraph(ref writer, "center", "23", "Times New Roman", zDs.Tables[0].Rows[0][0].ToString(), true, "0", "0");
        CreateParagraph(ref writer, "center", "18", "Times New Roman", "Current Year", true, "-1", "1");
        CreateParagraph(ref writer, "right", "18", "Times New Roman", "Unless otherwise specified, all Amount values are in " + LR + " of INR", false, "0", "1");
        
        for (int j = 1; j <= tblVal.Tables[0].Rows.Count; j++)
        {
            zDs.Tables[0].Columns.Add(j.ToString());
        }

        for (int i = 0 ; i < zDs.Tables[0].Rows.Count ; i++)
        {
            for (int j = 0 ; j < tblVal.Tables[0].Rows.Count  ; j++)
            {
                // Abstract rows take no values unless they are calculated. Rows[i][1] is
                // FieldName, the column read from the record.
                if (zDs.Tables[0].Rows[i]["Abstract"].ToString () != "1" || zDs.Tables[0].Rows [i]["CalculatedField"].ToString () == "1")
                {
              
                zDs.Tables[0].Rows [i] [j + ColCount] =  tblVal.Tables[0].Rows[j][zDs.Tables[0].Rows[i][1].ToString()].ToString();
                if (tblVal.Tables[0].Rows[j][zDs.Tables[0].Rows[i][1].ToString()].ToString() != "")
                {
                    // A value shows its row and then walks upward, marking abstract headings until
                    // it meets a row already shown. Example: rows A and B are abstract, and x and
                    // y below them have values. x marks x, B and A; y then stops at x.
                    // Non-abstract rows without values are passed over and stay hidden.
                    zDs.Tables[0].Rows[i]["DisplayinReport"] = "1";
                    for (int m = i - 1; m >= 0; m--)
                    {
                        if (zDs.Tables[0].Rows[m]["DisplayinReport"].ToString() == "1")
                        {
                            break;
                        }
                        else
                        {
                            if (zDs.Tables[0].Rows[m]["Abstract"].ToString() == "1")
                            {
                                zDs.Tables[0].Rows[m]["DisplayinReport"] = "1";
                            }
                        }
                    }
                }
                }
            }
        }
        // The LR field is passed on for the rounding line repeated above each later chunk.
        CreateTableTupple(ref writer, zDs.Tables[0], false, true, tblVal.Tables[0].Rows.Count , LR);
        ////***************** Row***********************

        FirstRow = "sFinYear='" + (Convert.ToInt16(FinYear.Split('-')[0].ToString()) - 1) + "-" + (Convert.ToInt16(FinYear.Split('-')[1].ToString()) - 1) + "'";
        // The previous year is both halves of FinYear minus one, so 2014-2015 becomes 2013-2014.
        // Halves that do not parse as Int16 throw.
        tblVal = objMain.GetDataSet("select * from dbo." + SqlName(TableName) + " WHERE nIsConsolidate ='" + SqlText(IsConsolidated) + "' and nClientId='" + SqlText(ClientId) + "' AND uCompID='" + SqlText(CompID) + "' AND " + FirstRow + " order by sFinYear desc,nID");
        if (tblVal.Tables[0].Rows.Count == 0)
        {
            return;
        }
        // The structure is read again, so this year starts from an empty DisplayinReport column
        // and none of the current year's record columns.
        zDs = objMain.GetDataSet("select Label,FieldName,'' as DisplayinReport,Abstract,CHARINDEX(left(ltrim(label),1),label,0)/2 'Level' ,DataType,CalculatedField from dbo.tblMCAStracture where FormName='" + SqlText(FormName) + "' and TableName='" + SqlText(TableName) + "'  " + ChildNotinList + " order by nID");
        ColCount = zDs.Tables[0].Columns.Count;
        if (BeforePageBreak == true)
        {
            PageBreak(ref writer);
        }
        CreateParagraph(ref writer, "center", "23", "Times New Roman", zDs.Tables[0].Rows[0][0].ToString(), true, "0", "0");
        // These are the same steps as the current year, with the caption Previous Year.
        CreateParagraph(ref writer, "center", "18", "Times New Roman", "Previous Year", true, "-1", "1");
        CreateParagraph(ref writer, "right", "18", "Times New Roman", "Unless otherwise specified, all Amount values are in " + LR + " of INR", false, "0", "1");

        for (int j = 1; j <= tblVal.Tables[0].Rows.Count; j++)
        {
            zDs.Tables[0].Columns.Add(j.ToString());
        }

        for (int i = 0 ; i < zDs.Tables[0].Rows.Count ; i++)
        {
            for (int j = 0 ; j < tblVal.Tables[0].Rows.Count  ; j++)
            {
                if (zDs.Tables[0].Rows[i]["Abstract"].ToString()  != "1" || zDs.Tables[0].Rows [i]["CalculatedField"].ToString () == "1")
                {
                    zDs.Tables[0].Rows[i][j + ColCount] = tblVal.Tables[0].Rows[j][zDs.Tables[0].Rows[i][1].ToString()].ToString();
                    if (tblVal.Tables[0].Rows[j][zDs.Tables[0].Rows[i][1].ToString()].ToString() != "")
                    {
                        zDs.Tables[0].Rows[i]["DisplayinReport"] = "1";
                        for (int m = i - 1; m >= 0; m--)
                        {
                            if (zDs.Tables[0].Rows[m]["DisplayinReport"].ToString() == "1")
                            {
                                break;
                            }
                            else
                            {
                                if (zDs.Tables[0].Rows[m]["Abstract"].ToString() == "1")
                                {
                                    zDs.Tables[0].Rows[m]["DisplayinReport"] = "1";
                                }
                            }
                        }
                    }
                }
            }
        }
        CreateTableTupple(ref writer, zDs.Tables[0], false, true, tblVal.Tables[0].Rows.Count, LR);
    }
    #endregion

    /// <summary>
    /// Packs the XML work file through ClsZip.ZipFiles, passing the ~/Downloads/Docx/ folder, the
    /// target ~/attachments/&lt;work name&gt;.docx and the work file. Returns that .docx file name
    /// without its folder, or "" when the work file does not exist.
    /// </summary>
    protected string SaveFile(string FileName)
    {
        if (File.Exists(FileName))
        {
            string path3 = System.IO.Path.GetFileNameWithoutExtension(FileName);
            ClsZip myzip = new ClsZip();

            myzip.ZipFiles(HttpContext.Current.Server.MapPath("~/Downloads/Docx/"), HttpContext.Current.Server.MapPath("~/attachments/" + path3 + ".docx"), "", "*.*", true, FileName);

            return path3 + ".docx";
        }

        return "";

    }
    #region "HTML to WORD"
    /// <summary>
    /// Converts an HTML fragment to Word paragraphs and tables with the iTextSharp HTML parser.
    /// Each CRLF is first replaced by the marker character ÿ so line breaks can be found again in
    /// the parsed text and split into separate paragraphs; a ÿ already in the HTML also splits.
    /// Top-level parsed tables go to HtmlTable, and for every other element each chunk becomes its
    /// own paragraph. Example: "First\r\nSecond" gives the chunk "FirstÿSecond" and two paragraphs.
    /// </summary>
    protected void WriteHTML(ref XmlTextWriter writer, string contents)
    {
     
            contents = contents.Replace("\r\n" , "ÿ");
            List <iTextSharp .text .IElement > parsedtags = iTextSharp.text.html.simpleparser.HtmlWorker.ParseToList(new StringReader(contents), null);

            foreach (iTextSharp.text.IElement tag  in parsedtags )
            {
                iTextSharp.text.pdf.PdfPTable tbl = tag as iTextSharp.text.pdf.PdfPTable;
                if (tbl != null)
                {
                    HtmlTable(ref writer, tbl);
                }
                else
                {
                    for (int i = 0; i < tag.Chunks.Count; i++)
                    {
                   
                        if (tag.Chunks[i].Content.IndexOf("ÿ") >= 0)
                        {
                            string[] ls;
                            // Trim removes whitespace at the ends before splitting. Blank pieces
                            // are dropped, and a chunk made only of breaks still yields one empty
                            // paragraph, so the gap stays visible.
                            ls = tag.Chunks[i].Content.Trim().Split('ÿ');
                            bool HaveTest = false;
                            for (int j = 0; j < ls.Length; j++)
                            {
                                if (ls[j].Trim() != "")
                                {
                                    HaveTest = true;
                                    CreateParagraph(ref writer, "both", "23", "", ls[j], false, "0", "1");
                                }
                            }
                            if (HaveTest == false)
                            {
                                CreateParagraph(ref writer, "both", "23", "", "", false, "0", "1");
                            }
                        }
                        else
                        {
                            CreateParagraph(ref writer, "both", "23", "", tag.Chunks[i].Content, false, "0", "1");
                        }
                    }

                }


            }
    }
    /// <summary>
    /// Writes a parsed HTML table as a Word table, dividing 9576 evenly among the columns by
    /// integer division, so three columns get 3192 each. Every row writes NumberOfColumns cells,
    /// whatever its own cells hold. Nested tables are written by calling this method again inside
    /// the cell.
    /// </summary>
    protected void HtmlTable(ref XmlTextWriter writer, iTextSharp.text.pdf.PdfPTable table)
    {
        writer.WriteStartElement("w:tbl");
        writer.WriteStartElement("w:tblPr");
        writer.WriteStartElement("w:tblStyle");
        writer.WriteAttributeString("w:val", "TableGrid");
        writer.WriteEndElement();
        writer.WriteStartElement("w:tblW");
        writer.WriteAttributeString("w:w", "0");
        writer.WriteAttributeString("w:type", "auto");
        writer.WriteEndElement();
        writer.WriteStartElement("w:tblLook");
        writer.WriteAttributeString("w:val", "04A0");
        writer.WriteAttributeString("w:firstRow", "1");
        writer.WriteAttributeString("w:lastRow", "0");
        writer.WriteAttributeString("w:firstColumn", "1");
        writer.WriteAttributeString("w:lastColumn", "0");
        writer.WriteAttributeString("w:noHBand", "0");
        writer.WriteAttributeString("w:noVBand", "1");
        writer.WriteEndElement();

        writer.WriteEndElement();
        for (int i = 0; i < table.NumberOfColumns ; i++)
        {
              writer.WriteStartElement("w:gridCol");
              writer.WriteAttributeString("w:w", (9576 / table.NumberOfColumns).ToString());
              writer.WriteEndElement();
        }

        for (int i = 0; i <= table.Rows.Count -1 ; i++)
        {

            writer.WriteStartElement("w:tr");
            writer.WriteAttributeString("w:rsidR", "009E3448");
            writer.WriteAttributeString("w:rsidTr", "009E3448");
            iTextSharp.text.pdf.PdfPCell[] cell = table.GetRow(i).GetCells();
            for (int j = 0; j < table.NumberOfColumns; j++)
            {

                writer.WriteStartElement("w:tc");


                writer.WriteStartElement("w:tcPr");
                writer.WriteStartElement("w:tcW");
                writer.WriteAttributeString("w:w", (9576 / table.NumberOfColumns).ToString()  );
                writer.WriteAttributeString("w:type", "dxa");
                writer.WriteEndElement();

                writer.WriteEndElement();
                // A Word table cell must contain at least one paragraph, so an empty cell still
                // gets an empty one, as does the place of a cell that a spanning cell covers.
                if (cell[j] == null || cell[j].CompositeElements == null)
                {
                    
                    CreateParagraph(ref writer, "both", "23", "", "", false, "0", "1");
                  
                }
                else
                {
                    bool IsWritten = false;
                    for (int k = 0; k < cell[j].CompositeElements.Count; k++)
                    {
                        // Each composite element is either a nested table or a text element. A
                        // text element's chunks are joined into one paragraph with the break
                        // marker removed, so lines inside a cell run together.
                        iTextSharp.text.pdf.PdfPTable table2 =  cell[j].CompositeElements[k]  as iTextSharp.text.pdf.PdfPTable ;
                              if (table2 != null)
                              {
                                  IsWritten = true;
                                  HtmlTable(ref writer, table2);
                                  // A nested table is followed by an empty paragraph because a
                                  // Word table cell must end with a paragraph.
                                  writer.WriteStartElement("w:p");
                                  writer.WriteAttributeString("w:rsidR", "00000000");
                                  writer.WriteAttributeString("w:rsidRDefault", "00A61170");
                                  writer.WriteEndElement();
                              }
                              else
                              {
                                  string sbtxt = "";
                                  for (int l = 0; l < cell[j].CompositeElements[k].Chunks.Count; l++)
                                  {
                                      sbtxt = sbtxt + cell[j].CompositeElements[k].Chunks[l].Content.Replace("ÿ","");
                                  }
                                  if (sbtxt.Trim() != "")
                                  {
                                      IsWritten = true;
                                      CreateParagraph(ref writer, "both", "23", "", sbtxt, false, "0", "1");
                                  }
                              }
                    }
                    // A cell whose content was all blank still gets one empty paragraph.
                    if (IsWritten   == false)
                    {
                        CreateParagraph(ref writer, "both", "23", "", "", false, "0", "1");
                    }
                }
                writer.WriteEndElement();

            }
            writer.WriteEndElement();
        }

         writer.WriteEndElement();
    }
    #endregion
}

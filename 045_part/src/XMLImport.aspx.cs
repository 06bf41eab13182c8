/*
 * Imports an uploaded XML financial filing for the current company. The file is first read into a
 * DataSet to build and save a new client record from a few header values. The same file is then
 * read again as an XBRL document. Each fact is matched to a form field by its element name and
 * grouped by form table and financial year. The grouped values are sent one form at a time to
 * SaveForm. The button handler must run first, because the import step needs the client id and the
 * saved file path it produces.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using System.Web.UI;
using System.Web.UI.WebControls;
using DbLayer;

public partial class Forms_XMLImport : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Only btnImport_Click fills this DataSet. ASP.NET builds a new page object for each request,
    /// so every import starts with an empty set.
    /// </summary>
    DataSet ds=new DataSet();
    BLLXMLImport BllXML = new BLLXMLImport();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
        }
    }
    protected void btnImport_Click(object sender, EventArgs e)
    {
        string PathToSave = "";

        // FileName is empty when no file was chosen, which leads to the alert in the outer else.
        if (ofdAttachment1.FileName.Length > 0)
        {
            string appPath = Server.MapPath("~");

            // Only the extension of the client-side file name is checked, with case ignored, so
            // "Data.XML" passes.
            if (Path.GetExtension(ofdAttachment1.PostedFile.FileName).ToLower().Equals(".xml", StringComparison.OrdinalIgnoreCase))
            {
                PathToSave = Path.GetFileName(ofdAttachment1.PostedFile.FileName);

                // Each upload gets a name of its own, so two uploads of the same file name at the
                // same time do not overwrite each other.
                PathToSave = "../attachments/" + Guid.NewGuid().ToString() + Path.GetExtension(PathToSave);
                ofdAttachment1.PostedFile.SaveAs(Server.MapPath(PathToSave));
                // This check runs after SaveAs, so the uploaded file is already on disk when a
                // duplicate client code stops the import.
                if (BllXML.IsExistClientCode(txtClientCode.Text))
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Stop", "alert('Client Code already exists for this Company, Please try again. !');", true);
                    return;
                }
                XmlReaderSettings settings = new XmlReaderSettings();
                // DTDs are skipped and the null resolver stops any external resource from being
                // fetched while reading.
                settings.DtdProcessing = DtdProcessing.Ignore;
                settings.XmlResolver = null;
                using (FileStream stream = File.OpenRead(Server.MapPath(PathToSave)))
                using (XmlReader reader = XmlReader.Create(stream, settings))
                {
                    // ReadXml infers one table per repeated or complex element. An element that
                    // has both attributes and text content keeps its text in a column named
                    // Element_Text, which is the column the lines below read.
                    ds.ReadXml(reader);
                }
                

                tblClientMaster tblClient = new tblClientMaster();
                tblClient.uCompID = new Guid(Session["CompId"].ToString());
                tblClient.sClientCode = txtClientCode.Text.Trim();
                // A missing table gives an empty string. When a table exists, only its first row
                // is used, even if the element occurs more than once.
                tblClient.sCIN = ds.Tables["CorporateIdentityNumber"]==null?"": ds.Tables["CorporateIdentityNumber"].Rows[0]["CorporateIdentityNumber_Text"].ToString();
                
                tblClient.sCompanyName = ds.Tables["NameOfCompany"] == null ? "" : ds.Tables["NameOfCompany"].Rows[0]["NameOfCompany_Text"].ToString();
                tblClient.sAddress1 = ds.Tables["AddressOfRegisteredOfficeOfCompany"] == null ? "" : ds.Tables["AddressOfRegisteredOfficeOfCompany"].Rows[0]["AddressOfRegisteredOfficeOfCompany_Text"].ToString();
                tblClient.sPermanentAccountNo = ds.Tables["PermanentAccountNumberOfEntity"] == null ? "" : ds.Tables["PermanentAccountNumberOfEntity"].Rows[0]["PermanentAccountNumberOfEntity_Text"].ToString();
               tblClient.nTaxonomyId = 1;
                tblClient.nStatus = 1;
                tblClient.dInsertDate = DateTime.Now;
                BllXML.Save(tblClient);

                // The id passed here is whatever tblClient.nClientId holds after Save returns.
                ImportTransactionData(tblClient.nClientId, Server.MapPath(PathToSave));

                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "OK", "alert('XML Imported successfully !');", true);

                return;
            }
            else
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Stop", "alert('Upload only .xml for import !');", true);
                return;
            }

        }
        else
        {
            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Stop", "alert('Please select XML to be imported !');", true);
        }
        
    }
    /// <summary>
    /// Writes each fact of the instance that is a field of a form of one row a year into that form's
    /// table for the client, standalone, in the financial year in which its context's period ends.
    /// </summary>
    private void ImportTransactionData(int nClientId, string sFileName)
    {
        XmlDocument xbrl = new XmlDocument();
        XmlReaderSettings settings = new XmlReaderSettings();
        settings.DtdProcessing = DtdProcessing.Ignore;
        settings.XmlResolver = null;
        using (XmlReader reader = XmlReader.Create(sFileName, settings))
        {
            xbrl.Load(reader);
        }
        Dictionary<string, string> years = new Dictionary<string, string>();
        // Only context elements in the XBRL 2003 instance namespace are collected, keyed by their
        // id attribute.
        foreach (XmlElement context in xbrl.GetElementsByTagName("context", "http://www.xbrl.org/2003/instance"))
        {
            // Both instant and duration contexts are covered. A context with neither end value is
            // left out, and facts that use it are skipped later.
            XmlNode end = context.SelectSingleNode("*[local-name()='period']/*[local-name()='instant' or local-name()='endDate']");
            if (end == null) continue;
            // Convert.ToDateTime throws a FormatException on text it cannot parse, and that ends
            // the whole import.
            DateTime dEnd = Convert.ToDateTime(end.InnerText);
            // Years run April to March. An end of 31 March 2020 gives 2019 and "2019-2020", while
            // 30 April 2020 gives "2020-2021".
            int nYear = dEnd.Month > 3 ? dEnd.Year : dEnd.Year - 1;
            years[context.GetAttribute("id")] = nYear + "-" + (nYear + 1);
        }

        // Only fields of sheets marked as not tuple-based, and only those with a non-empty field
        // name, can receive facts.
        DataTable fields = new clsDBOperation().GetDataSet("SELECT s.TableName, s.FieldName FROM tblMCAStracture s JOIN tblMCAExcelSheet e ON e.TableName = s.TableName WHERE e.IsTupple = 0 AND s.FieldName <> ''").Tables[0];
        Dictionary<string, Dictionary<string, string>> forms = new Dictionary<string, Dictionary<string, string>>();
        foreach (XmlNode fact in xbrl.DocumentElement.ChildNodes)
        {
            // Only direct children of the root are examined. A node without a known contextRef, or
            // with empty text, is ignored.
            if (fact.Attributes == null || fact.Attributes["contextRef"] == null || !years.ContainsKey(fact.Attributes["contextRef"].Value) || fact.InnerText == "") continue;
            // A field name listed under several tables puts the same value into each of those
            // tables' forms.
            foreach (DataRow field in fields.Select("FieldName = '" + fact.LocalName + "'"))
            {
                string key = field["TableName"] + "|" + years[fact.Attributes["contextRef"].Value];
                if (!forms.ContainsKey(key)) forms[key] = new Dictionary<string, string>();
                // When two facts map to the same table, year and field, the later one in document
                // order wins.
                forms[key][field["FieldName"].ToString()] = fact.InnerText;
            }
        }

        wsExcelImport objService = new wsExcelImport();
        foreach (KeyValuePair<string, Dictionary<string, string>> form in forms)
        {
            XmlDocument xmForm = new XmlDocument();
            // Each form becomes a document shaped as Form, then CurrentYear, then one element per
            // field holding its value.
            XmlNode year = xmForm.AppendChild(xmForm.CreateElement("Form")).AppendChild(xmForm.CreateElement("CurrentYear"));
            foreach (KeyValuePair<string, string> value in form.Value)
            {
                year.AppendChild(xmForm.CreateElement(value.Key)).InnerText = value.Value;
            }
            // The grouping key is split back into the table name and the year string. The company
            // id and user id come from session, so both must be present.
            objService.SaveForm(form.Key.Split('|')[0], new Guid(Session["CompId"].ToString()), nClientId.ToString(), "0", form.Key.Split('|')[1], Session["UserID"].ToString(), xmForm.DocumentElement);
        }
    }
}

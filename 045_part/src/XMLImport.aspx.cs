using System;
using System.Data;
using System.IO;
using System.Xml;
using System.Web.UI;
using System.Web.UI.WebControls;
using DbLayer;

public partial class Forms_XMLImport : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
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

        if (ofdAttachment1.FileName.Length > 0)
        {
            string appPath = Server.MapPath("~");

            if (Path.GetExtension(ofdAttachment1.PostedFile.FileName).ToLower().Equals(".xml", StringComparison.OrdinalIgnoreCase))
            {
                PathToSave = Path.GetFileName(ofdAttachment1.PostedFile.FileName);

                PathToSave = "../attachments/" + PathToSave;
                ofdAttachment1.PostedFile.SaveAs(Server.MapPath(PathToSave));
                if (BllXML.IsExistClientCode(txtClientCode.Text))
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Stop", "alert('Client Code already exists for this Company, Please try again. !');", true);
                    return;
                }
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.DtdProcessing = DtdProcessing.Ignore;
                settings.XmlResolver = null;
                using (FileStream stream = File.OpenRead(Server.MapPath(PathToSave)))
                using (XmlReader reader = XmlReader.Create(stream, settings))
                {
                    ds.ReadXml(reader);
                }
                

                tblClientMaster tblClient = new tblClientMaster();
                tblClient.uCompID = new Guid(Session["CompId"].ToString());
                tblClient.sClientCode = txtClientCode.Text.Trim();
                tblClient.sCIN = ds.Tables["CorporateIdentityNumber"].Rows[0][2]==null?"": ds.Tables["CorporateIdentityNumber"].Rows[0][2].ToString();
                
                tblClient.sCompanyName = ds.Tables["NameOfCompany"].Rows[0][2] == null ? "" : ds.Tables["NameOfCompany"].Rows[0][2].ToString();
                tblClient.sAddress1 = ds.Tables["AddressOfRegisteredOfficeOfCompany"].Rows[0][2] == null ? "" : ds.Tables["AddressOfRegisteredOfficeOfCompany"].Rows[0][2].ToString();
                tblClient.sPermanentAccountNo = ds.Tables["PermanentAccountNumberOfEntity"].Rows[0][2] == null ? "" : ds.Tables["PermanentAccountNumberOfEntity"].Rows[0][2].ToString();
               tblClient.nTaxonomyId = 1;
                tblClient.nStatus = 1;
                tblClient.dInsertDate = DateTime.Now;
                BllXML.Save(tblClient);

                ImportTransactionData();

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
    private void ImportTransactionData()
    {

    }
}

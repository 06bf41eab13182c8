/*
 * Takes an uploaded XML file, stores it under a new unique name in the site's attachments folder,
 * then walks every node of the loaded document. Each element's local name and its contextRef
 * attribute are remembered, and the next node that has a value becomes a row of context, tag name
 * and value in a grid. Rejected or failed uploads stop with a message in LblError or a redirect to
 * the message page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Xml;

public partial class Forms_FrmXmlViewer : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    protected void BtnView_Click(object sender, EventArgs e)
    {
        DataTable dtXBRLTags = new DataTable();
        LblError.Text = "";

        DataRow drrow = null;
        string strfilePath = "";

        if (ofdAttachment1.PostedFile != null)
        {

            HttpPostedFile myfile = ofdAttachment1.PostedFile;
            int nFileLen = myfile.ContentLength;
            if (nFileLen > 0)
            {
                // Only the last four characters are compared, case-insensitively, so "report.Xml"
                // passes and "report.xbrl" is rejected.
                if (myfile.FileName.Substring(myfile.FileName.Length - 4, 4).ToUpper() != ".XML")
                {
                    LblError.Text = "Select XML File Only ";
                    return;
                }
                try
                {
                    string strRootpath = Server.MapPath("~");
                    if (!Directory.Exists(strRootpath + "/attachments"))
                        Directory.CreateDirectory(strRootpath + "/attachments");


                    // GetFileName drops any client-side folder path, and only the extension of
                    // that name is kept below.
                    strfilePath = Path.GetFileName(ofdAttachment1.PostedFile.FileName);
                    // Each upload gets a name of its own, so two uploads of the same file name at
                    // the same time do not overwrite each other.
                    strfilePath = "../attachments/" + Guid.NewGuid().ToString() + Path.GetExtension(strfilePath);


                    ofdAttachment1.PostedFile.SaveAs(Server.MapPath(strfilePath));
                }
                catch (Exception EX)
                {
                    // Any failure creating the folder or saving the file ends the request here, so
                    // the parsing below never runs on a missing file.
                    Response.Redirect("~/forms/Mesage.aspx?MessageId=AccessPermission");
                    return;
                }
            }
            else
            {
                LblError.Text = "Select File";
                return;
            }
        }
        else
        {
            LblError.Text = "Select File";
            return;
        }

        drrow = null;
        dtXBRLTags.Columns.Add("Year");
        dtXBRLTags.Columns.Add("Tag Name");
        dtXBRLTags.Columns.Add("Tag Value");


        string strTagName = "";
        string strContext = "";

        try
        {
            XmlDocument ods = new XmlDocument();
            // With no resolver, external DTDs and entities named in the upload are not fetched
            // while loading.
            ods.XmlResolver = null;
            ods.Load(Server.MapPath(strfilePath));
            XmlNodeReader nodeReader = new XmlNodeReader(ods);
            // Read visits every node in document order, both elements and the text inside them,
            // which is what lets an element's name be paired with the text node that follows it.
            while (nodeReader.Read())
            {
                drrow = null;

                if (nodeReader.Name != "" && nodeReader.NodeType != XmlNodeType.EndElement)
                {
                    strTagName = nodeReader.LocalName;
                    // The context is read from the element's attributes, whether contextRef is its
                    // only attribute or one of several.
                    if (nodeReader.AttributeCount > 0)
                    {
                        // If contextRef appears more than once, the last match is kept;
                        // MoveToElement afterwards returns the reader to the element so the walk
                        // continues from it.
                        for (int i = 1; i <= nodeReader.AttributeCount; i++)
                        {
                            nodeReader.MoveToAttribute(i - 1);

                            if (nodeReader.Name.ToLower() == "contextref")
                            {
                                strContext = nodeReader.Value;
                            }
                        }
                        nodeReader.MoveToElement();

                    }
                }
                // An element's own Value is empty, so rows come from text-like nodes. For example,
                // <Revenues contextRef="FY20">100</Revenues> yields the row FY20, Revenues, 100.
                if (nodeReader.Value != "")
                {
                    drrow = dtXBRLTags.NewRow();
                    drrow[0] = HttpUtility.HtmlEncode(strContext);
                    // An 80-character name becomes its first 75 characters, a space, then the last
                    // 5.
                    if (strTagName.Length > 75)
                        drrow[1] = HttpUtility.HtmlEncode(strTagName.Substring(0, 75) + " " + strTagName.Substring(75));
                    else
                        drrow[1] = HttpUtility.HtmlEncode(strTagName);
                    drrow[2] = HttpUtility.HtmlEncode(nodeReader.Value);
                }

                // Clearing after each value stops a later value from reusing this element's name
                // and context.
                if (nodeReader.Value != "")
                {
                    strTagName = "";
                    strContext = "";
                }
                if (drrow != null)
                {
                    dtXBRLTags.Rows.Add(drrow);
                }
            }
            Datagrid1.DataSource = dtXBRLTags.DefaultView;
            Datagrid1.DataBind();
        }
        catch (Exception EX)
        {
            // A document that fails to load or parse sends the user to the message page instead of
            // showing a partial grid.
            Response.Redirect("~/forms/Mesage.aspx?MessageId=wrong XML file selected or Tag is not valid of this XML!");
            return;
        }
    }
}

/*
 * A page that lets a user pick a company, attach a GIF or JPEG image with a description, save the
 * file in the site's CMS image folder and record it through the business layer. On first load it
 * fills the company list and shows any status message named in the query string. A successful
 * submit redirects back to the page with Mesg=Save, so the confirmation is shown on the fresh
 * request that follows the redirect.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using DbLayer;


public partial class CMS_Forms_Advertise_frmImageUpload : System.Web.UI.Page
{
    private BLayer.clsCPfrmAdvertise Prop = new BLayer.clsCPfrmAdvertise();
    private BLayer.clsFillControl fillCtrl = new BLayer.clsFillControl();
    private BLayer.clsFrmAdvertise frmAdvertise = new BLayer.clsFrmAdvertise();
    private String ImagePath = String.Empty;
    string TempImage = "C:/";

    
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            fillControls();
            fillForm();
            DisplayMessage();
        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        try
        {
            if (file1.HasFile)
            {
                // The extension check ignores case, so "Logo.JPG" passes while "logo.png" gets the
                // InvalidImage message.
                if (Path.GetExtension(file1.FileName).ToLower().Equals(".gif") ||
               Path.GetExtension(file1.FileName).ToLower().Equals(".jpeg") ||
               Path.GetExtension(file1.FileName).ToLower().Equals(".jpg"))
                {
                    // The file is written before the record is saved, so if Save throws, the file
                    // stays on disk and the exception text is shown.
                    file1.SaveAs(Server.MapPath("~/CMS/Image/") + file1.FileName);
                    setProperty();
                    frmAdvertise.Save(Prop);
                    Response.Redirect("frmImageUpload.aspx?Mesg=Save");
                }
                else
                {
                    
                    lblMessage.Text = Resources.Message.InvalidImage;
                }
            }
            else
            {
                
                lblMessage.Text = Resources.Message.FileNotFound;
            }
        }
        catch (Exception ex)
        {
            lblMessage.Text = ex.Message.ToString();
        }
        
    }
    private void fillControls()
    {
        fillCtrl.fillCompany(ddlCompany);
        // Folder path that getProperty puts before the stored image name; it is set only on the
        // first, non-postback load.
        ImagePath = Server.MapPath("~") + "/CMS/Image/";
    }
    private void fillForm()
    {
    }

    private void setProperty()
    {
     
       Prop.sCompanyId = ddlCompany.SelectedValue;
       Prop.sImageName = file1.FileName;
       Prop.sImageDes = txtDescription.Text;
    }
    private void getProperty(BLayer.clsCPfrmAdvertise Prop)
    {
        ddlCompany.SelectedValue = Prop.sCompanyId;
        txtDescription.Text = Prop.sImageDes;
        img1.ImageUrl = ImagePath + Prop.sImageName;
    }

    private void DisplayMessage()
    {

        if (Request.QueryString["Mesg"] != null)
        {
            // Only "Save" has a message; any other value clears the label.
            switch (Request.QueryString["Mesg"].ToString())
            {
                case "Save":
                    lblMessage.Text = Resources.Message.Save;
                    break;
               

                default:
                    lblMessage.Text = String.Empty;
                    break;
            }
        }
    }

}

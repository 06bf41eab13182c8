using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class UpdateVersion : System.Web.UI.Page
{
    protected System.Web.UI.WebControls.Image Image1;
    protected Button btnSubmit;
    protected HtmlTableRow rowsubmit;
    protected Button btnSubmitEVROTEC;
    protected HtmlTableRow rowsubmitEVROTEC;
    protected HtmlForm form1;

    private string sCompType = "";
  

    protected void Page_Load(object sender, EventArgs e)
    {
        sCompType = clsVersion.GetCompTypeSession();

        // Only the exact string "GALNELIO" selects the first layout; any other value, including an
        // empty or differently cased one, falls to the EVROTEC layout.
        if (sCompType == "GALNELIO")
        {
            Image1.ImageUrl = "images/eXB_giff.gif";
            // Exactly one submit row is visible on every load, so only one button can post.
            rowsubmit.Visible = true;
            rowsubmitEVROTEC.Visible = false;
        }
        else
        {
            Image1.ImageUrl = "images/ICAIeXB_giff.gif";
            rowsubmit.Visible = false;
            rowsubmitEVROTEC.Visible = true;
        }
    }
}

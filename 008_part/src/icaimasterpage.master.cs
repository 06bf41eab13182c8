/*
 * Sends visitors away from pages using this master page unless the installation is hosted with
 * type "evrotec": non-hosted installations go to the welcome page, other hosted types to the
 * default page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Profile;
using System.Web.Configuration;


public partial class ICAIMasterPage : System.Web.UI.MasterPage
{
    protected void Page_Load(object sender, EventArgs e)
    {

        // The hosting check comes first, so the type is only read for hosted installations.
        if (!clsVersion.IsSAAS())
        {
            Response.Redirect("ICAIwelcome.aspx");
            return;
        }
        else if (clsVersion.SAAStype().ToLower() != "evrotec")
        {
            // Hosted installations whose type is not "evrotec", compared case-insensitively, leave
            // for the default page.
            Response.Redirect("default.aspx");
        }


    }
}

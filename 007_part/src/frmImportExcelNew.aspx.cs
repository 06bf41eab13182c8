/*
 * Code-behind for a page whose only action is a link-button handler that gives a helper the
 * physical path of the site's Downloads folder and a fixed file name. Page load does nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Forms_frmImportExcelNew : System.Web.UI.Page
{
    #region Declaration
    protected System.Web.UI.WebControls.Literal Literal1;
    protected System.Web.UI.HtmlControls.HtmlTable trMessage;
    protected System.Web.UI.WebControls.Literal ltTitle;
    protected System.Web.UI.WebControls.LinkButton lnkDonwload;
    protected System.Web.UI.WebControls.LinkButton LinkButton1;
    protected System.Web.UI.WebControls.Button Button1;

    /// <summary>
    /// Hides the base member with a typed view of the current profile; the cast throws if the
    /// configured profile is of another type.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected new System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void lnkDonwload_Click(object sender, EventArgs e)
    {
        clsDBOperation clsEx = new clsDBOperation();
        // The folder path is the application's physical root from Server.MapPath("~") plus a
        // backslash-joined folder name.
        clsEx.DownloadableProduct_Tracking(Server.MapPath("~") + "\\Downloads","MSSoap.exe");
    }
}

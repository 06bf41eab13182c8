/*
 * Lets a user pick directors listed for the session's client and the destination year, then import
 * each selected one by calling ImportDir with its id, the client id and the source year. Page_Load
 * fills both year dropdowns and the list only on the first request, so postbacks keep the user's
 * selections. The click handler counts results of 1 as imports and reports that count in a browser
 * alert.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using SecurityService;
using System.Data.SqlClient;

public partial class Forms_FrmImportDirectorOtherYear : System.Web.UI.Page
{
    #region Member Variables
    private ImportDirector Director = new ImportDirector();
    clsDBOperation clsOperation = new clsDBOperation();
    BLLDirectorMaster ImportDirector = new BLLDirectorMaster();
    # endregion

    #region Default Profile
    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }

    # endregion

    #region Application Instance
    protected HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }
    # endregion

    #region Page Load
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            clsGeneralInfo clsGeneral = new clsGeneralInfo();
            clsGeneral.FillYearDDL(ddlSourceYear, "c", false);
            clsGeneral.FillYearDDL(ddlDestinationYear, "p", false);
            BindListBox();
        }
    }
    # endregion


    # region Bind List Box

    /// <summary>
    /// The list shows full names built from three name parts, with ISNULL turning a missing part
    /// into an empty string; each item's value is the nId that btnImport_Click passes on.
    /// </summary>
    protected void BindListBox()
    {
        clsOperation.FillListBox(lstDirectors, "SELECT nId,ISNULL(DirectorFirstName,'') + ' ' + ISNULL(DirectorMiddleName,'') + ' ' + ISNULL(DirectorLastName,'') as Name FROM tblDirectorMaster where nClientId = '" + Session["ClientID"].ToString().Replace("'", "''") + "' AND  sFinYear='" + ddlDestinationYear.SelectedValue.Replace("'", "''") + "'", "Name", "nId");
    }

    # endregion

    #region  Button Import Click

    protected void btnImport_Click(object sender, EventArgs e)
    {
        int importedCount;
        importedCount = 0;
        int Temp = 0;
        foreach (ListItem Item in lstDirectors.Items)
        {
            if (Item.Selected)
            {
                Temp = ImportDirector.ImportDir(Item.Value, Session["ClientID"].ToString(), ddlSourceYear.SelectedItem.Value.ToString());
                // Any return other than 1 is not counted as an import.
                if (Temp == 1) { importedCount++; }
             }
        }

        // A zero count also comes about when no item is selected, and this message is still shown.
        if (importedCount == 0)
        {
            ScriptManager.RegisterStartupScript(this, typeof(UpdatePanel), "Stop", "alert('DIN of selected Director(s) already exists in the destination company !');", true);
        }
        else
        {
            ScriptManager.RegisterStartupScript(this, typeof(UpdatePanel), "Stop", "alert('" + importedCount + " Director(s) successfully imported in destination company !');", true);
        }
    }
    # endregion
}

/*
 * Lists auditors from BLLAuditorMaster in a repeater and sends add, edit, delete and import
 * actions to other pages. Each completed change redirects here with an Action query value, which
 * the first load turns into a status message before binding the list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class Forms_AuditorMaster : System.Web.UI.Page
{
    #region [Controls..]
    protected Label Label1;
    protected Label ltMessage;
    protected HtmlTable tblMessage;
    protected Button btnROC;
    protected Button btnAddNew;
    protected Repeater rptOscarNominees;
    #endregion
    #region [Global Variables..]
    BLLAuditorMaster BllAuditor = new BLLAuditorMaster();
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        // Without CompID in session, a script reloads the default page in the parent frame with a
        // session-false flag, and nothing is bound.
        if (Session["CompID"] == null)
        {
            Response.Write("<script>window.open('../default.aspx?_action=_session_false','_parent');</script>");
            return;
        }
        if (!IsPostBack)
        {
            // A missing or unrecognised Action leaves the message table as the markup defines it.
            if (Request.QueryString["Action"] == "Insert")
            {
                tblMessage.Visible = true;
                ltMessage.Text = "Auditor Save successfully !";
            }
            else if (Request.QueryString["Action"] == "Edit")
            {
                tblMessage.Visible = true;
                ltMessage.Text = "Auditor's info updated successfully !";
            }
            else if (Request.QueryString["Action"] == "Delete")
            {
                tblMessage.Visible = true;
                ltMessage.Text = "Auditor deleted successfully !";
            }
            else if (Request.QueryString["Action"] == "Import")
            {
                tblMessage.Visible = true;
                ltMessage.Text = "Auditor's Import successfully !";
            }

            BindGrid();
            // The import button is hidden when clsVersion.IsSAAS() returns true.
            btnROC.Visible = !clsVersion.IsSAAS();
        }
    }
    #region [Methods...]
    protected void BindGrid()
    {
        rptOscarNominees.DataSource = BllAuditor.FillAuditorMaster();
        rptOscarNominees.DataBind();
    }
    #endregion
    protected void imgEdit_Click(object sender, ImageClickEventArgs e)
    {
        // CommandArgument carries the auditor Id, which is passed unchanged to the detail page.
        Response.Redirect("AuditorMasterDetail.aspx?Id=" + ((ImageButton)sender).CommandArgument.ToString() + "&Action=Edit");
    }
    protected void imgDelete_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            // CommandArgument is parsed as an integer; if the delete throws, the catch shows an
            // alert instead of redirecting.
            BllAuditor.DeleteDirector(Convert.ToInt32(((ImageButton)sender).CommandArgument.ToString()));
            BindGrid();
            // The redirect makes Page_Load show the Delete message and rebind on a fresh GET.
            Response.Redirect("AuditorMaster.aspx?Action=Delete", true);
        }
        catch (Exception)
        {
            ScriptManager.RegisterStartupScript(this, typeof(UpdatePanel), "Stop", "alert('Record you are trying to delete is already in use or referenced somewhere else! So cannot be deleted.');", true);
        }
    }
    protected void btnAddNew_Click1(object sender, EventArgs e)
    {
        Response.Redirect("~/Forms/AuditorMasterDetail.aspx?Action=Insert");
    }
    protected void btnROC_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/Forms/frmImportSetting.aspx?Type=Auditor");
    }
}

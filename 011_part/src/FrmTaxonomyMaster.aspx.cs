/*
 * An ASP.NET page that lists, adds, edits and deletes taxonomy records through a business-layer
 * object, rebinding the repeater after each change. Edit state lives in two controls:
 * txtShortName.ToolTip holds the id of the record being edited, and btnSave.Text ("Save" or
 * "Update") decides whether a save inserts or updates.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BLayer;

public partial class Forms_FrmTaxonomyMaster : System.Web.UI.Page
{
    /// <summary>
    /// Reused buffer that setProperty fills from the text boxes before insert or update; delete is
    /// also passed it.
    /// </summary>
    ClsCpFrmTaxonomayMaster ClsTaxonomyMst = new ClsCpFrmTaxonomayMaster();
    clsFrmTaxonomyMaster ClsFrmTax = new clsFrmTaxonomyMaster();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (txtShortName.ToolTip != "")
            {
                ClsCpFrmTaxonomayMaster ClsTax = ClsFrmTax.GetTaxonomyByID(Convert.ToInt32(txtShortName.ToolTip));
                getProperty(ClsTax);
                btnSave.Text = "Update";
            }
            BindRepeter();
        }
    }
    protected void BtnSave_Click(object sender, EventArgs e)
    {
        setProperty();
        string strError = "";
        // getProperty switches the text to "Update", so the label doubles as the insert/update
        // flag.
        if (btnSave.Text == "Save")
        {
            strError = ClsFrmTax.InsertTaxonomy(ClsTaxonomyMst);
        }
        else
        {
            strError = ClsFrmTax.UpdateTaxonomy(Convert.ToInt32(txtShortName.ToolTip),ClsTaxonomyMst);
        }
        // Clearing the ToolTip and resetting the text returns the form to insert mode after either
        // branch.
        txtShortName.Text = "";
        txtFullName.Text = "";
        txtShortName.ToolTip = "";
        lblAvailable.Text = strError;
        btnSave.Text = "Save";        
        BindRepeter();

    }

    protected void setProperty()
    {
        ClsTaxonomyMst.sTaxonomyShortName = txtShortName.Text;
        ClsTaxonomyMst.sTaxonomyFullName = txtFullName.Text;
        ClsTaxonomyMst.nStatus =1;

    }
    protected void getProperty(ClsCpFrmTaxonomayMaster ClsTax)
    {
        txtShortName.Text = ClsTax.sTaxonomyShortName;
        txtFullName.Text = ClsTax.sTaxonomyFullName;
        // The id kept here is read back by BtnSave_Click for the update call.
        txtShortName.ToolTip = ClsTax.nTaxonomyID.ToString();
        btnSave.Text = "Update";
    }

    protected void BindRepeter()
    {
       Repeater1.DataSource = ClsFrmTax.GetTaxonomy();
       Repeater1.DataBind();
    }
   

    protected void imgDelete_Click(object sender, ImageClickEventArgs e)
    {
        // CommandArgument carries the row's id; a non-numeric value makes Convert.ToInt32 throw.
        string IDdelete =((ImageButton)sender).CommandArgument.ToString();
        lblAvailable.Text = ClsFrmTax.DeleteTaxonomy(Convert.ToInt32(IDdelete), ClsTaxonomyMst);
        BindRepeter();
    }
    protected void imgEdit_Click(object sender, ImageClickEventArgs e)
    {
        string IDEdit =((ImageButton)sender).CommandArgument.ToString();
        ClsCpFrmTaxonomayMaster ClsTax = ClsFrmTax.GetTaxonomyByID(Convert.ToInt32(IDEdit));
        getProperty(ClsTax);
    }
    /// <summary>
    /// Returns the form to insert mode without rebinding the list.
    /// </summary>
    protected void BtnCancel_Click(object sender, EventArgs e)
    {
        btnSave.Text = "Save";
        txtFullName.Text = "";
        txtShortName.Text = "";
        txtShortName.ToolTip = "";
        lblAvailable.Text = "";
    }
}

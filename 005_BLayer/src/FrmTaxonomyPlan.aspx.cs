/*
 * Web page for listing, adding and editing the plans of one taxonomy, picked from a drop-down. On
 * first load the drop-down is filled from the taxonomy list, and the page leaves for the taxonomy
 * master form when no taxonomy exists. After that the repeater shows the plans of the selected
 * taxonomy and is rebound after each save and delete. The Save button's text doubles as the mode:
 * Save inserts, while Update rewrites the plan whose id getProperty stored in the text box's
 * ToolTip.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BLayer;

public partial class Forms_FrmTaxonomyPlan : System.Web.UI.Page
{
    protected Label lblAvailable;
    protected DropDownList CmbTaxonomy;
    protected TextBox txtFullName;
    protected Button btnSave;
    protected Repeater Repeater1;

    /// <summary>
    /// Created anew with each request, so it holds only what setProperty puts in during the same
    /// postback.
    /// </summary>
    ClsCpFrmPlanMst ClsTaxonomyPlan = new ClsCpFrmPlanMst();
    clsFrmTaxonomyMaster ClsFrmTax = new clsFrmTaxonomyMaster();
   
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!IsPostBack)
        {
            FillTaxonomy();
            if (CmbTaxonomy.Items.Count < 1)
            {
                Response.Redirect("~/Forms/FrmTaxonomyMaster.aspx");
            }
        }
    }
    protected void BtnSave_Click(object sender, EventArgs e)
    {
        setProperty();
        string res = "";
        // The button text is the only record of insert or update mode, and the ToolTip carries the
        // plan id being edited.
        if (btnSave.Text == "Save")
        {
            res = ClsFrmTax.InsertTaxonomyPlan(ClsTaxonomyPlan);
        }
        else
        {
            res = ClsFrmTax.UpdateTaxonomyPlan(Convert.ToInt32(txtFullName.ToolTip), ClsTaxonomyPlan);
        }
        txtFullName.Text = "";
        lblAvailable.Text = res;
        btnSave.Text = "Save";
        BindRepeter(Convert.ToInt32(CmbTaxonomy.SelectedItem.Value));
    }
    protected void setProperty()
    {
        ClsTaxonomyPlan.nTaxonomyID = Convert.ToInt32(CmbTaxonomy.SelectedItem.Value);
        ClsTaxonomyPlan.sPlanFullName = txtFullName.Text;
        // Status 1 is the value the plan list shows, so a saved plan appears in the repeater.
        ClsTaxonomyPlan.nStatus = 1;
    }
    protected void getProperty(ClsCpFrmPlanMst ClsTax)
    {
        txtFullName.Text = ClsTax.sPlanFullName;
        txtFullName.ToolTip = ClsTax.nPlanID.ToString();
        btnSave.Text = "Update";        
    }

    protected void BindRepeter(int nTaxonomyID)
    {
        Repeater1.DataSource = ClsFrmTax.GetTaxonomyPlan(nTaxonomyID);
        Repeater1.DataBind();
    }
    protected void imgDelete_Click(object sender, ImageClickEventArgs e)
    {
        string sIDs = ((ImageButton)sender).CommandArgument;
        lblAvailable.Text = ClsFrmTax.DeleteTaxonomyPlan(Convert.ToInt32(sIDs), ClsTaxonomyPlan);
        BindRepeter(Convert.ToInt32(CmbTaxonomy.SelectedItem.Value));
    }
    protected void imgEdit_Click(object sender, ImageClickEventArgs e)
    {
        lblAvailable.Text = "";
        string sId = ((ImageButton)sender).CommandArgument;
        // This local hides the field of the same name; getProperty then switches the form to
        // Update mode.
        ClsCpFrmPlanMst ClsTaxonomyPlan = ClsFrmTax.GetTaxonomyPlanByID(Convert.ToInt32(sId));
        getProperty(ClsTaxonomyPlan);
    }
    protected void BtnCancel_Click(object sender, EventArgs e)
    {
        // Returns to insert mode; the ToolTip keeps the old id, but Save mode never reads it.
        btnSave.Text = "Save";
        txtFullName.Text = "";
        lblAvailable.Text = "";     

    }

    protected void FillTaxonomy()
    {
        CmbTaxonomy.DataSource = ClsFrmTax.GetTaxonomy();
        CmbTaxonomy.DataTextField = "sTaxonomyFullName";
        CmbTaxonomy.DataValueField = "nTaxonomyID";
        CmbTaxonomy.DataBind();
    }



    protected void CmbTaxonomy_SelectedIndexChanged(object sender, EventArgs e)
    {
        BindRepeter(Convert.ToInt32(CmbTaxonomy.SelectedItem.Value));
    }
    /// <summary>
    /// Redirect ends the request when there are no taxonomies; otherwise the plans of the selected
    /// item, the first one after a fresh bind, are shown.
    /// </summary>
    protected void CmbTaxonomy_DataBound(object sender, EventArgs e)
    {
        if (CmbTaxonomy.Items.Count < 1)
        {
            Response.Redirect("~/Forms/FrmTaxonomyMaster.aspx");
        }
        BindRepeter(Convert.ToInt32(CmbTaxonomy.SelectedItem.Value));
    }
}

/*
 * Lets a user pick a taxonomy, then one of its plans, and edit the feature rows assigned to that
 * pair in a repeater. On the first request the taxonomy list is filled. Its DataBound handler
 * fills the plan list for the selected taxonomy, and the plan list's DataBound handler binds the
 * repeater, so each fill cascades into the next. Save and delete both end by rebinding the
 * repeater from the current selections, so both dropdowns must hold an item.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
public partial class Forms_FrmTaxonomyAssignFeature : System.Web.UI.Page
{
    protected Label lblAvailable;
    protected DropDownList CmbTaxonomy;
    protected DropDownList CmbPlan;
    protected Repeater Repeater1;

    /// <summary>
    /// Never replaced; imgDelete_Click passes this same instance to every delete call.
    /// </summary>
    BLayer.ClsCpFrmAssignFeature ClsTaxonomyPlan = new BLayer.ClsCpFrmAssignFeature();
    BLayer.clsFrmTaxonomyMaster ClsFrmTax = new BLayer.clsFrmTaxonomyMaster();
    #region Form Events

    protected void Page_Load(object sender, EventArgs e)
    {
        // Filling only on the first request keeps postbacks from rebinding the lists and resetting
        // the user's selections.
        if (!IsPostBack)
        {
            FillTaxonomy();
            // With no taxonomies there is nothing to assign to, so the user is sent to the
            // taxonomy master page instead.
            if (CmbTaxonomy.Items.Count < 1)
            {
                Response.Redirect("~/Forms/FrmTaxonomyMaster.aspx");
            }
        }
    }

    protected void BtnSave_Click(object sender, EventArgs e)
    {
        string sReturn = "";
        lblAvailable.Text = "";
        // Each row that has a hidden id field is saved on its own, and sReturn keeps only the last
        // row's message.
        foreach (RepeaterItem Items in Repeater1.Items)
        {
            HiddenField hfPIdGrid = (HiddenField)Items.FindControl("hfPIdGrid");
            HiddenField hfTaxonomyId = (HiddenField)Items.FindControl("hfFeatureId");
            TextBox txtName = (TextBox)Items.FindControl("txtPlanName");
            TextBox txtValue = (TextBox)Items.FindControl("txtPlanValue");
            if (hfPIdGrid != null)
            {
                BLayer.ClsCpFrmAssignFeature oClsTaxomomyAssign = new BLayer.ClsCpFrmAssignFeature();
                // An empty hidden id keeps the fresh object. Otherwise the stored record is
                // loaded, and its plan, feature, name and value are overwritten below.
                if (hfPIdGrid.Value != "")
                {
                    oClsTaxomomyAssign = ClsFrmTax.GetTaxonomyAssignFeatureByID(Convert.ToInt32(hfPIdGrid.Value));
                }
                oClsTaxomomyAssign.nPlanID = Convert.ToInt32(CmbPlan.SelectedItem.Value);
                oClsTaxomomyAssign.nFeaturesID = Convert.ToInt32(hfTaxonomyId.Value);
                oClsTaxomomyAssign.sPlanName = txtName.Text;
                oClsTaxomomyAssign.sPlanValue = txtValue.Text;
                // A record whose nId is 0 is inserted; any other nId is updated under that id.
                if (oClsTaxomomyAssign.nId == 0)
                {
                    sReturn = ClsFrmTax.InsertTaxonomyAssignFeature(oClsTaxomomyAssign);
                }
                else
                {
                    sReturn = ClsFrmTax.UpdateTaxonomyAssignFeature(oClsTaxomomyAssign.nId, oClsTaxomomyAssign);
                }
            }
        }
        lblAvailable.Text = sReturn;
        // Reloading from storage makes the grid show what was actually saved.
        BindRepeter(Convert.ToInt32(CmbTaxonomy.SelectedItem.Value), Convert.ToInt32(CmbPlan.SelectedItem.Value));
    }

    protected void BindRepeter(int nTaxonomyID, int nPlanId)
    {
        Repeater1.DataSource = ClsFrmTax.GetTaxonomyAssignFeature(nTaxonomyID, nPlanId);
        Repeater1.DataBind();
    }

    protected void imgDelete_Click(object sender, ImageClickEventArgs e)
    {
        lblAvailable.Text = "";
        // The button's CommandArgument carries the record id, and a non-numeric value makes
        // Convert.ToInt32 throw.
        string agrid = ((ImageButton)sender).CommandArgument.ToString();
        lblAvailable.Text = ClsFrmTax.DeleteTaxonomyAssignFeature(Convert.ToInt32(agrid), ClsTaxonomyPlan);
        BindRepeter(Convert.ToInt32(CmbTaxonomy.SelectedItem.Value), Convert.ToInt32(CmbPlan.SelectedItem.Value));
    }

    protected void FillTaxonomy()
    {
        CmbTaxonomy.DataSource = ClsFrmTax.GetTaxonomy();
        CmbTaxonomy.DataTextField = "sTaxonomyFullName";
        CmbTaxonomy.DataValueField = "nTaxonomyID";
        CmbTaxonomy.DataBind();
    }

    protected void FillPlan(int nTaxonomyID)
    {
        CmbPlan.DataSource = ClsFrmTax.GetTaxonomyPlan(nTaxonomyID);
        CmbPlan.DataTextField = "sPlanFullName";
        CmbPlan.DataValueField = "nPlanID";
        CmbPlan.DataBind();
    }

    #endregion

    protected void CmbTaxonomy_SelectedIndexChanged(object sender, EventArgs e)
    {
        lblAvailable.Text = "";
        FillPlan(Convert.ToInt32(CmbTaxonomy.SelectedItem.Value));
    }

    protected void CmbTaxonomy_DataBound(object sender, EventArgs e)
    {
        lblAvailable.Text = "";
        // Response.Redirect with the default endResponse ends the request, so FillPlan below runs
        // only when taxonomies exist.
        if (CmbTaxonomy.Items.Count < 1)
        {
            Response.Redirect("~/Forms/FrmTaxonomyMaster.aspx");
        }
        FillPlan(Convert.ToInt32(CmbTaxonomy.SelectedItem.Value));
    }

    protected void CmbPlan_SelectedIndexChanged(object sender, EventArgs e)
    {
        lblAvailable.Text = "";
        BindRepeter(Convert.ToInt32(CmbTaxonomy.SelectedItem.Value), Convert.ToInt32(CmbPlan.SelectedItem.Value));
    }

    protected void CmbPlan_DataBound(object sender, EventArgs e)
    {
        lblAvailable.Text = "";
        // The same guard applies here: the repeater is bound only when the taxonomy has at least
        // one plan.
        if (CmbPlan.Items.Count < 1)
        {
            Response.Redirect("~/Forms/FrmTaxonomyPlan.aspx");
        }
        BindRepeter(Convert.ToInt32(CmbTaxonomy.SelectedItem.Value), Convert.ToInt32(CmbPlan.SelectedItem.Value));
    }

    protected void BtnCancel_Click(object sender, EventArgs e)
    {

    }

}

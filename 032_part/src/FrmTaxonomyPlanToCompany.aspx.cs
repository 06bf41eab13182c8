/*
 * Lets a user assign a plan to a company under a chosen taxonomy, and list, edit or delete those
 * assignments. The taxonomy, plan and company dropdowns are filled from the business layer.
 * Picking a taxonomy reloads its plans and rebinds the repeater of its assignments. The save
 * button's text acts as the mode: "Save" inserts, and "Update", set when a row is edited, updates
 * the record whose ID is kept in the company list's ToolTip.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Forms_FrmTaxonomyPlanToCompany : System.Web.UI.Page
{
    protected Label lblAvailable;
    protected DropDownList CmbTaxonomy;
    protected DropDownList cmbPlan;
    protected DropDownList CmbCompany;
    protected Button btnSave;
    protected Repeater Repeater1;

    /// <summary>
    /// Handed to the business layer by the save and delete handlers. A new instance is made for
    /// each request, so it holds form values only after setProperty runs in the current handler.
    /// </summary>
    private BLayer.ClsCpFrmAssignCompany ClsTaxonomyPlan = new BLayer.ClsCpFrmAssignCompany();
    private BLayer.clsFrmTaxonomyMaster ClsFrmTax = new BLayer.clsFrmTaxonomyMaster();
    protected void Page_Load(object sender, EventArgs e)
    {
        // The lists are filled only on the first request; on postbacks their items come back from
        // view state.
        if (!IsPostBack)
        {
            FillTaxonomy();
            CmbTaxonomy.SelectedIndex = -1;

            FillCompany();
            if (CmbTaxonomy.Items.Count < 1)
            {
                Response.Redirect("~/Forms/FrmTaxonomyMaster.aspx");
            }
        }
    }
    protected void BtnSave_Click(object sender, EventArgs e)
    {
        // The placeholder has value "0". This check must come before setProperty, because new
        // Guid("0") would throw a FormatException.
        if (CmbCompany.SelectedItem.Value == "0")
        {
            lblAvailable.Text = "Select Company Name";
            return;
        }
        setProperty();
        string sMsg = "";
        if (btnSave.Text == "Save")
        {
            BLayer.ClsCpFrmAssignCompany ClsTax = ClsFrmTax.GetTaxonomyAssignCompanyByCompanyID(new Guid(CmbCompany.SelectedItem.Value));
            // A nonzero nId means the company already has an assignment, so the insert is refused.
            if (ClsTax.nId != 0)
            {
                lblAvailable.Text = "Company have already assign a plan. can not save.";
                ClsTax = null;
                return;
            }
            ClsTax = null;
            sMsg = ClsFrmTax.InsertTaxonomyAssignCompany(ClsTaxonomyPlan);
        }
        else
        {
            // Update mode also passes the edited record's ID, read back from the ToolTip that
            // getProperty set.
            BLayer.ClsCpFrmAssignCompany ClsTax = ClsFrmTax.GetTaxonomyAssignCompanyByCompanyID(new Guid(CmbCompany.SelectedItem.Value), Convert.ToInt32(CmbCompany.ToolTip));
            if (ClsTax.nId != 0)
            {
                lblAvailable.Text = "Company have already assign a plan. can not save.";
                ClsTax = null;
                return;
            }
            ClsTax = null;
            sMsg = ClsFrmTax.UpdateTaxonomyAssignCompany(Convert.ToInt32(CmbCompany.ToolTip), ClsTaxonomyPlan);
        }
        lblAvailable.Text = sMsg;
        // Both paths return to Save mode, so a later click inserts unless another row is edited
        // first.
        btnSave.Text = "Save";
        BindRepeter(Convert.ToInt32(CmbTaxonomy.SelectedItem.Value));
    }
    protected void setProperty()
    {
        ClsTaxonomyPlan.nTaxonomyID = Convert.ToInt32(CmbTaxonomy.SelectedItem.Value);
        ClsTaxonomyPlan.nPlanID = Convert.ToInt32(cmbPlan.SelectedItem.Value);
        ClsTaxonomyPlan.nStatus = 1;
        ClsTaxonomyPlan.uCompID = new Guid(CmbCompany.SelectedItem.Value);
    }
    protected void getProperty(BLayer.ClsCpFrmAssignCompany ClsTax)
    {
        // Each value must already be in its list, or setting SelectedValue throws.
        CmbTaxonomy.SelectedValue = ClsTax.nTaxonomyID.ToString();
        cmbPlan.SelectedValue = ClsTax.nPlanID.ToString();
        CmbCompany.SelectedValue = ClsTax.uCompID.ToString();
        // The ToolTip carries the record ID across the postback in the control's view state.
        CmbCompany.ToolTip = ClsTax.nId.ToString();
        btnSave.Text = "Update";
    }
    protected void BindRepeter(int nTaxonomyID)
    {
        Repeater1.DataSource = ClsFrmTax.GetTaxonomyAssignCompany(nTaxonomyID);
        Repeater1.DataBind();
    }
    protected void imgDelete_Click(object sender, ImageClickEventArgs e)
    {
        // CommandArgument holds the row's record ID; for example, "42" becomes 42 for the delete
        // call.
        string sID = ((System.Web.UI.WebControls.ImageButton)(sender)).CommandArgument.ToString();
        lblAvailable.Text = ClsFrmTax.DeleteTaxonomyAssignCompany(Convert.ToInt32(sID), ClsTaxonomyPlan);
        BindRepeter(Convert.ToInt32(CmbTaxonomy.SelectedItem.Value));
    }
    protected void imgEdit_Click(object sender, ImageClickEventArgs e)
    {
        lblAvailable.Text = "";
        string sID = ((System.Web.UI.WebControls.ImageButton)(sender)).CommandArgument.ToString();
        BLayer.ClsCpFrmAssignCompany ClsTax = ClsFrmTax.GetTaxonomyAssignCompanyByID(Convert.ToInt32(sID));
        getProperty(ClsTax);
        ClsTax = null;
    }
    protected void BtnCancel_Click(object sender, EventArgs e)
    {
        // Plan and company are cleared but the taxonomy is kept, so the repeater still matches it.
        btnSave.Text = "Save";
        cmbPlan.SelectedIndex = -1;
        CmbCompany.SelectedIndex = -1;
        lblAvailable.Text = "";
    }
    protected void FillTaxonomy()
    {
        CmbTaxonomy.Items.Clear();
        CmbTaxonomy.DataSource = ClsFrmTax.GetTaxonomy();
        CmbTaxonomy.DataTextField = "sTaxonomyFullName";
        CmbTaxonomy.DataValueField = "nTaxonomyID";
        CmbTaxonomy.DataBind();
        // Inserted after DataBind so the bound rows don't replace it; "Select One" with value "0"
        // is the placeholder, as in FillPlan and FillCompany.
        CmbTaxonomy.Items.Insert(0, "Select One");
        CmbTaxonomy.Items[0].Value = "0";
    }
    /// <summary>
    /// Callers pass the selected taxonomy ID here.
    /// </summary>
    protected void FillPlan(int nPlanID)
    {
        cmbPlan.Items.Clear();
        cmbPlan.DataSource = ClsFrmTax.GetTaxonomyPlan(nPlanID);
        cmbPlan.DataTextField = "sPlanFullName";
        cmbPlan.DataValueField = "nPlanID";
        cmbPlan.DataBind();
        cmbPlan.Items.Insert(0, "Select One");
        cmbPlan.Items[0].Value = "0";
        cmbPlan.SelectedIndex = -1;
    }
    protected void FillCompany()
    {
        BLayer.clsFrmSignUp ClsSign = new BLayer.clsFrmSignUp();
        CmbCompany.Items.Clear();
        CmbCompany.DataSource = ClsSign.getCompanyList();
        CmbCompany.DataTextField = "sCompanyName";
        CmbCompany.DataValueField = "uCompID";
        CmbCompany.DataBind();
        ClsSign = null;
        CmbCompany.Items.Insert(0, "Select One");
        CmbCompany.Items[0].Value = "0";
        CmbCompany.SelectedIndex = -1;
    }
    protected void CmbTaxonomy_SelectedIndexChanged(object sender, EventArgs e)
    {
        FillPlan(Convert.ToInt32(CmbTaxonomy.SelectedItem.Value));
        BindRepeter(Convert.ToInt32(CmbTaxonomy.SelectedItem.Value));
    }
    protected void CmbTaxonomy_DataBound(object sender, EventArgs e)
    {
        // If this handles the list's DataBound event, it runs inside FillTaxonomy's DataBind
        // before the placeholder is added. In that case a count below one means no taxonomies were
        // returned.
        if (CmbTaxonomy.Items.Count < 1)
        {
            Response.Redirect("~/Forms/FrmTaxonomyMaster.aspx");
        }
        // The first bound taxonomy is selected at this point, so its plans and assignments are
        // loaded.
        FillPlan(Convert.ToInt32(CmbTaxonomy.SelectedItem.Value));
        BindRepeter(Convert.ToInt32(CmbTaxonomy.SelectedItem.Value));
    }
    protected void cmbPlan_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
}

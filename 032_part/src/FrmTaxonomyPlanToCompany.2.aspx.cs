using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


public partial class Forms_FrmTaxonomyPlanToCompany : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
            CallRefresh();

        lblAvailable.Text = "";
    }


    #region  Events And Methods....

    protected void CmbTaxonomy_DataBound(object sender, EventArgs e)
    {
        ((DropDownList)sender).Items.Insert(0, new ListItem("Select", "0"));
    }

   

    #endregion

    #region Refresh,CallRefresh,victoriCRUD

    public void Refresh()
    {
        ///<summary>
        ///this is Refresh method when  we fire any button event then call this method .
        ///</summary>


    }

    public void CallRefresh()
    {
        ///<summary>
        ///this is method for call Refresh method .
        ///</summary> 


        cmbPlan.Items.Clear();
        cmbPlan.Items.Insert(0, new ListItem("Select", "0"));

            CmbTaxonomy.Items.Clear();
            string strSql = "Select a.nTaxonomyID, sTaxonomyFullname  from TaxonomyHead a inner join TaxonomyMapping b "; 
                   strSql+= "on  a.nTaxonomyID= b.nTaxonomyID where sTaxonomyType='PlanF' and bDeleted = 'False' ";
                strSql+= "Group by a.nTaxonomyID,sTaxonomyFullname ";
        CommonFunctions.FillCombo(CmbTaxonomy,strSql);
        CmbTaxonomy.Items.Insert(0, new ListItem("Select", "0"));

        string strComp = "";
        strComp = "Select Distinct a.nCompanyID, sCompanyName  from dbo.CompanyMaster a left outer join dbo.PlanToCompMapping b ";
               strComp+= "on a.nCompanyID= b.nCompanyID where bDeleted = 'False' ";
               strComp+= "order by a.nCompanyID ";

        CommonFunctions.FillCombo(CmbCompany,strComp);




        string  strPlnComp= "";
                if(UserInfo.RoleId == "1")
                    {
                        strPlnComp = "Select tp.nId, tp.nPlanID,tp.nCompId, c.sCompanyName, t.sTaxonomyFullname as [sPlanFullName] From PlanToCompMapping tp inner join  ";
                        strPlnComp+= " TaxonomyHead t on  t.nTaxonomyID = tp.nPlanID inner join CompanyMaster c on c.nCompanyID = tp.nCompId ";
                        strPlnComp+= "Group by tp.nId, tp.nPlanID,tp.nCompId, c.sCompanyName, t.sTaxonomyFullname ";

                    }
                    else
                    {
                        strPlnComp = "Select tp.nId, tp.nPlanID,tp.nCompId,tm.nViewID, c.sCompanyName, t.sTaxonomyFullname as [sPlanFullName] From PlanToCompMapping tp inner join  ";
                        strPlnComp+= "TaxonomyHead t on  t.nTaxonomyID = tp.nPlanID inner join CompanyMaster c on c.nCompanyID = tp.nCompId ";
                        strPlnComp+= "inner join UserToTaxonomyMapping tm on tm.nMapID = t.nTaxonomyID  Where (tm.nUserId = " + UserInfo.ConvertToInt(UserInfo.UserId) + ")  ";
                        strPlnComp+= "Group by tp.nId, tp.nPlanID,tp.nCompId,tm.nViewID, c.sCompanyName, t.sTaxonomyFullname ";
                    }

 
            CommonFunctions.FillRepeater(Repeater1, strPlnComp);
        
    }

    public void victoriCRUD()
    {

        #region ! ( add /store/insert) Section  !

        if (btnSave.Text != "Update")
        {

            #region ! Variable for Add Method !

            string strAdd = "";
            strAdd = "Add to PlanToCompMapping ";
            SqlParameter[] _arrPara = new SqlParameter[4];
            _arrPara[0] = new SqlParameter("@nPlanID", SqlDbType.NVarChar, 50);
            _arrPara[0].Value = cmbPlan.SelectedValue;

            _arrPara[1] = new SqlParameter("@nCompId", SqlDbType.Decimal);
            _arrPara[1].Precision = 16;
            _arrPara[1].Scale = 0;
            _arrPara[1].Value = UserInfo.ConvertToInt(CmbCompany.SelectedValue);

            _arrPara[2] = new SqlParameter("@nId", SqlDbType.Decimal);
            _arrPara[2].Precision = 16;
            _arrPara[2].Scale = 0;
            _arrPara[2].Direction = ParameterDirection.Output;

            _arrPara[3] = new SqlParameter("@nUserId", SqlDbType.Decimal);
            _arrPara[3].Precision = 16;
            _arrPara[3].Scale = 0;
            _arrPara[3].Value = UserInfo.ConvertToInt(UserInfo.UserId);

            #endregion

            try
            {
                #region ! For New Record !

                if (CommonFunctions.ShowRecords(Repeater1, "Select * From PlanToCompMapping", 3))
                {
                    if (ExecuteProcedure.ExecuteNonQueryProcedure(strAdd, _arrPara, 2))
                        lblAvailable.Text = CommonMessage.SaveMessage;
                    else
                        lblAvailable.Text = CommonMessage.SaveFailMessage;
                }
                else
                {
                    CommonFunctions.MessageBox(this.Page, "Please Enter a new Record !");
                    lblAvailable.Text = "";
                }

                #endregion

            }
            catch (Exception Ex)
            {
                lblAvailable.Text = CommonMessage.SaveFailMessage;
            }
        }
        #endregion
    }
    #endregion

    protected void BtnSave_Click(object sender, EventArgs e)
    {

        victoriCRUD();

        CallRefresh();
    }



    protected void CmbTaxonomy_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (Convert.ToInt32(CmbTaxonomy.SelectedValue) > 0)
        {
            CommonFunctions.FillCombo(cmbPlan, "SELECT a.nTaxonomyID, sTaxonomyFullname FROM  dbo.TaxonomyHead a inner join TaxonomyMapping b on a.nTaxonomyID= b.nTaxonomyID Where (sTaxonomyType= 'PlanF') and bDeleted='False' and (b.nHeadID= " + Convert.ToInt32(CmbTaxonomy.SelectedValue) + ")  ");
            cmbPlan.Items.Insert(0, new ListItem("Select", "0"));
        }
        else
        {
            lblAvailable.Text = "";
        }
    }

    protected void cmbPlan_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (Convert.ToInt32(cmbPlan.SelectedValue) > 0)
        {
            CommonFunctions.FillCombo(CmbCompany, "SELECT dbo.PlanToCompMapping.nCompId AS nCompanyID, dbo.CompanyMaster.sCompanyName,dbo.PlanToCompMapping.nPlanID FROM  dbo.PlanToCompMapping INNER JOIN   dbo.CompanyMaster on dbo.PlanToCompMapping.nCompId = dbo.CompanyMaster.nCompanyID Where (nCompId NOT IN (SELECT nCompId FROM dbo.PlanToCompMapping WHERE (nPlanID = '" + Convert.ToInt32(cmbPlan.SelectedValue) + "' ))) ");
            CmbCompany.Items.Insert(0, new ListItem("Select", "0"));
        }
        else
        {
            lblAvailable.Text = "";
        }
    }
    protected void imgEdit_Click(object sender, ImageClickEventArgs e)
    {
        ImageButton btnEdit = (ImageButton)sender;
        Repeater rptParentObj = (Repeater)((RepeaterItem)btnEdit.Parent.Parent).Parent;
        RepeaterItem rpt2 = (RepeaterItem)((RepeaterItem)btnEdit.Parent.Parent);
        Label lblTaxonomyFullname = (Label)rpt2.FindControl("lblTaxonomyFullname");
        HiddenField hfnId = (HiddenField)rpt2.FindControl("hfnId");

        HiddenField hfPlanID = (HiddenField)rpt2.FindControl("hfPlanID");
        HiddenField hfCompID = (HiddenField)rpt2.FindControl("hfCompID");




        var lsQualify = ToList(CommonFunctions.GetDataSet("select * from PlanToCompMapping where nId= " + Convert.ToInt32(hfnId.Value.Trim()) + ""));

        this.IID = Convert.ToInt64(lsQualify[0].nId);
        this.PLAN = Convert.ToInt64(lsQualify[0].nPlanID);
        this.COMPANY = Convert.ToInt64(lsQualify[0].nCompId);

        btnSave.Text = "Update";


        this.cmbPlan.SelectedItem.Text = hfPlanID.Value.Trim();
        this.CmbCompany.SelectedItem.Text = hfCompID.Value.Trim();

        if (this.PLAN > 0)
        {
            CommonFunctions.FillCombo(this.cmbPlan, "SELECT a.nTaxonomyID, sTaxonomyFullname FROM  dbo.TaxonomyHead a inner join TaxonomyMapping b " +
            " on a.nTaxonomyID= b.nTaxonomyID Where (sTaxonomyType= 'PlanF') and bDeleted='False' and (b.nHeadID= " + Convert.ToInt32(CmbTaxonomy.SelectedValue) + ")  ");

            this.cmbPlan.SelectedValue = this.PLAN.ToString();
        }


        if (this.COMPANY > 0)
        {
            CommonFunctions.FillCombo(this.CmbCompany, "SELECT nCompanyID, sCompanyName FROM dbo.CompanyMaster Where bDeleted='false'");

            this.CmbCompany.SelectedValue = this.COMPANY.ToString();
        }

    }

    protected void imgDelete_Click(object sender, ImageClickEventArgs e)
    {
        ImageButton btn = (ImageButton)sender;
        Int32 nId = Convert.ToInt32(btn.CommandArgument);

        SqlParameter[] pr = new SqlParameter[2];
        pr[0] = new SqlParameter("@nId", SqlDbType.Decimal);
        pr[0].Precision = 16; pr[0].Value = nId;
        pr[0].Scale = 0;
        pr[1] = new SqlParameter("@Result", SqlDbType.Int);
        pr[1].Direction = ParameterDirection.Output;

        if (CommonFunctions.DeleteRecord(pr, "DeletePlanComapanyMapping", 2) == true)
            CommonFunctions.DelectMessage(this.Page, this.GetType(), CommonMessage.DeleteMessage);
        else
            CommonFunctions.DelectMessage(this.Page, this.GetType(), CommonMessage.DeleteFailMessage);

        CallRefresh();

    }

    protected void BtnCancel_Click(object sender, EventArgs e)
    {
        CallRefresh();
    }
}

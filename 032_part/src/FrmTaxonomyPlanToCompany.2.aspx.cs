/*
 * Loads the plan-to-company page's dropdowns and repeater from SQL queries and adds a new
 * plan–company mapping. CallRefresh clears the plan list down to a "Select" placeholder. It then
 * fills the taxonomy list with PlanF entries and the company list, and binds Repeater1 to the
 * existing mappings. victoriCRUD builds parameters from the selected plan, the selected company
 * and the current user, then runs the add command. It does this only when the save button is not
 * in "Update" mode. Refresh has an empty body.
 */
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
        // Nothing else here refills the plan list, so after a refresh it holds only this
        // placeholder, whose value is "0".
        cmbPlan.Items.Insert(0, new ListItem("Select", "0"));

            CmbTaxonomy.Items.Clear();
            string strSql = "Select a.nTaxonomyID, sTaxonomyFullname  from TaxonomyHead a inner join TaxonomyMapping b "; 
                   strSql+= "on  a.nTaxonomyID= b.nTaxonomyID where sTaxonomyType='PlanF' and bDeleted = 'False' ";
                // Grouping collapses the duplicate rows the inner join yields when a taxonomy has
                // several TaxonomyMapping rows.
                strSql+= "Group by a.nTaxonomyID,sTaxonomyFullname ";
        CommonFunctions.FillCombo(CmbTaxonomy,strSql);
        // The placeholder is inserted after FillCombo so it sits at index 0, above the loaded
        // taxonomies.
        CmbTaxonomy.Items.Insert(0, new ListItem("Select", "0"));

        string strComp = "";
        // The left outer join keeps companies that have no mapping rows, and Distinct removes
        // repeats when a company has several mappings.
        strComp = "Select Distinct a.nCompanyID, sCompanyName  from dbo.CompanyMaster a left outer join dbo.PlanToCompMapping b ";
               strComp+= "on a.nCompanyID= b.nCompanyID where bDeleted = 'False' ";
               strComp+= "order by a.nCompanyID ";

        CommonFunctions.FillCombo(CmbCompany,strComp);




        string  strPlnComp= "";
                // Role "1" sees every mapping. Any other role sees only mappings whose plan
                // taxonomy has a UserToTaxonomyMapping row for this user, and that query also
                // returns nViewID.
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
                        // The user id goes through ConvertToInt, so a number is concatenated into
                        // the SQL text.
                        strPlnComp+= "inner join UserToTaxonomyMapping tm on tm.nMapID = t.nTaxonomyID  Where (tm.nUserId = " + UserInfo.ConvertToInt(UserInfo.UserId) + ")  ";
                        strPlnComp+= "Group by tp.nId, tp.nPlanID,tp.nCompId,tm.nViewID, c.sCompanyName, t.sTaxonomyFullname ";
                    }

 
            CommonFunctions.FillRepeater(Repeater1, strPlnComp);
        
    }

    public void victoriCRUD()
    {

        #region ! ( add /store/insert) Section  !

        // Only the add path exists, so when the button reads "Update" this method does nothing.
        if (btnSave.Text != "Update")
        {

            #region ! Variable for Add Method !

            string strAdd = "";
            strAdd = "Add to PlanToCompMapping ";
            SqlParameter[] _arrPara = new SqlParameter[4];
            // The plan id is sent as a string of up to 50 characters, while the company and user
            // ids are decimals with precision 16 and scale 0.
            _arrPara[0] = new SqlParameter("@nPlanID", SqlDbType.NVarChar, 50);
            _arrPara[0].Value = cmbPlan.SelectedValue;

            _arrPara[1] = new SqlParameter("@nCompId", SqlDbType.Decimal);
            _arrPara[1].Precision = 16;
            _arrPara[1].Scale = 0;
            _arrPara[1].Value = UserInfo.ConvertToInt(CmbCompany.SelectedValue);

            _arrPara[2] = new SqlParameter("@nId", SqlDbType.Decimal);
            _arrPara[2].Precision = 16;
            _arrPara[2].Scale = 0;
            // @nId is an output parameter; its returned value is not read in this method.
            _arrPara[2].Direction = ParameterDirection.Output;

            _arrPara[3] = new SqlParameter("@nUserId", SqlDbType.Decimal);
            _arrPara[3].Precision = 16;
            _arrPara[3].Scale = 0;
            _arrPara[3].Value = UserInfo.ConvertToInt(UserInfo.UserId);

            #endregion

            try
            {
                #region ! For New Record !

                // The insert runs only when ShowRecords returns true; otherwise the user gets a
                // message box and the status label is cleared.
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
                // Any exception is reported only as the save-fail message, and the exception
                // itself is discarded.
                lblAvailable.Text = CommonMessage.SaveFailMessage;
            }
        }
        #endregion
    }
    #endregion
}

/*
 * Wraps one stored procedure, spTaxonomy, for four kinds of record: taxonomies, plans, the feature
 * values of a plan, and plans given to companies. Each public method builds a new Hashtable of
 * parameters and hands it to GetTable or Execute, which add the Action name that picks the
 * procedure's branch. The table holds either just an id, made by Id, or a whole record, made by
 * Taxonomy, Plan, Feature or Company. Reads by id copy the first returned row into a new holder
 * object. Inserts pass 0 as the id, updates pass the real id, and deletes send the id alone; the
 * write methods return a fixed message rather than a result from the database.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DbLayer;
namespace BLayer
{
    /// <summary>
    /// Taxonomies, their plans, the feature values of a plan and the plans given to companies
    /// (spTaxonomy). Deleting a taxonomy, a plan or a company's plan sets its nStatus to 0; the
    /// lists show status 1 only. A record asked for by an unknown id comes back empty (id 0).
    /// </summary>
    public class clsFrmTaxonomyMaster
    {
        /// <summary>
        /// One database helper per instance, used by every call this object makes.
        /// </summary>
        clsDBOperation objMain = new clsDBOperation();

        /// <summary>
        /// Adds the Action key to the caller's table, so the table must not already hold Action, or
        /// Hashtable.Add throws; each caller here passes a table built just for this call.
        /// </summary>
        private DataTable GetTable(string sAction, Hashtable hst)
        {
            hst.Add("Action", sAction);
            return objMain.GetDataTable("spTaxonomy", CommandType.StoredProcedure, hst);
        }

        /// <summary>
        /// Same parameter rule as GetTable; any value ExecuteNonQuery returns is discarded, so
        /// callers cannot tell from here how many rows changed.
        /// </summary>
        private void Execute(string sAction, Hashtable hst)
        {
            hst.Add("Action", sAction);
            objMain.ExecuteNonQuery("spTaxonomy", CommandType.StoredProcedure, hst);
        }

        /// <summary>
        /// Starts a parameter table with one entry; the record builders start from it, so the id
        /// key is always present, holding 0 for inserts.
        /// </summary>
        private Hashtable Id(string sName, int nId)
        {
            Hashtable hst = new Hashtable();
            hst.Add(sName, nId);
            return hst;
        }

        #region Taxonomies

        /// <summary>Rows of nTaxonomyID, sTaxonomyShortName, sTaxonomyFullName.</summary>
        public DataTable GetTaxonomy()
        {
            return GetTable("GetTaxonomy", new Hashtable());
        }

        public ClsCpFrmTaxonomayMaster GetTaxonomyByID(int nTaxonomyID)
        {
            ClsCpFrmTaxonomayMaster ClsTax = new ClsCpFrmTaxonomayMaster();
            DataTable dt = GetTable("GetTaxonomyByID", Id("nTaxonomyID", nTaxonomyID));
            // Only the first row is read; Convert.ToString turns a DBNull name into an empty
            // string, while Convert.ToInt32 throws on DBNull, so the id and status columns must
            // hold values.
            if (dt.Rows.Count > 0)
            {
                ClsTax.nTaxonomyID = Convert.ToInt32(dt.Rows[0]["nTaxonomyID"]);
                ClsTax.sTaxonomyShortName = Convert.ToString(dt.Rows[0]["sTaxonomyShortName"]);
                ClsTax.sTaxonomyFullName = Convert.ToString(dt.Rows[0]["sTaxonomyFullName"]);
                ClsTax.nStatus = Convert.ToInt32(dt.Rows[0]["nStatus"]);
            }
            return ClsTax;
        }

        /// <summary>
        /// Builds the full parameter set for insert and update; for example Taxonomy(0, t) gives
        /// nTaxonomyID 0 plus t's two names and t's nStatus.
        /// </summary>
        private Hashtable Taxonomy(int nTaxonomyID, ClsCpFrmTaxonomayMaster ClsTax)
        {
            Hashtable hst = Id("nTaxonomyID", nTaxonomyID);
            hst.Add("sTaxonomyShortName", ClsTax.sTaxonomyShortName);
            hst.Add("sTaxonomyFullName", ClsTax.sTaxonomyFullName);
            hst.Add("nStatus", ClsTax.nStatus);
            return hst;
        }

        public string InsertTaxonomy(ClsCpFrmTaxonomayMaster ClsTax)
        {
            // Id 0 stands for a new record; the message comes back whenever the procedure call
            // does not throw.
            Execute("InsertTaxonomy", Taxonomy(0, ClsTax));
            return "Taxonomy Inserted Successfully";
        }

        public string UpdateTaxonomy(int nTaxonomyID, ClsCpFrmTaxonomayMaster ClsTax)
        {
            Execute("UpdateTaxonomy", Taxonomy(nTaxonomyID, ClsTax));
            return "Taxonomy Updated Successfully";
        }

        public string DeleteTaxonomy(int nTaxonomyID, ClsCpFrmTaxonomayMaster ClsTax)
        {
            // Only the id goes to the procedure; no other field of the record is passed.
            Execute("DeleteTaxonomy", Id("nTaxonomyID", nTaxonomyID));
            return "Taxonomy Deleted Successfully";
        }

        #endregion

        #region Plans

        /// <summary>Rows of nPlanID, sPlanFullName: the plans of the taxonomy.</summary>
        public DataTable GetTaxonomyPlan(int nTaxonomyID)
        {
            return GetTable("GetPlan", Id("nTaxonomyID", nTaxonomyID));
        }

        public ClsCpFrmPlanMst GetTaxonomyPlanByID(int nPlanID)
        {
            ClsCpFrmPlanMst ClsPlan = new ClsCpFrmPlanMst();
            DataTable dt = GetTable("GetPlanByID", Id("nPlanID", nPlanID));
            if (dt.Rows.Count > 0)
            {
                ClsPlan.nPlanID = Convert.ToInt32(dt.Rows[0]["nPlanID"]);
                ClsPlan.nTaxonomyID = Convert.ToInt32(dt.Rows[0]["nTaxonomyID"]);
                ClsPlan.sPlanFullName = Convert.ToString(dt.Rows[0]["sPlanFullName"]);
                ClsPlan.nStatus = Convert.ToInt32(dt.Rows[0]["nStatus"]);
            }
            return ClsPlan;
        }

        /// <summary>
        /// Same shape as Taxonomy: the plan id, then nTaxonomyID from the holder, which ties the
        /// plan to its taxonomy.
        /// </summary>
        private Hashtable Plan(int nPlanID, ClsCpFrmPlanMst ClsPlan)
        {
            Hashtable hst = Id("nPlanID", nPlanID);
            hst.Add("nTaxonomyID", ClsPlan.nTaxonomyID);
            hst.Add("sPlanFullName", ClsPlan.sPlanFullName);
            hst.Add("nStatus", ClsPlan.nStatus);
            return hst;
        }

        public string InsertTaxonomyPlan(ClsCpFrmPlanMst ClsPlan)
        {
            Execute("InsertPlan", Plan(0, ClsPlan));
            return "Plan Inserted Successfully";
        }

        public string UpdateTaxonomyPlan(int nPlanID, ClsCpFrmPlanMst ClsPlan)
        {
            Execute("UpdatePlan", Plan(nPlanID, ClsPlan));
            return "Plan Updated Successfully";
        }

        public string DeleteTaxonomyPlan(int nPlanID, ClsCpFrmPlanMst ClsPlan)
        {
            Execute("DeletePlan", Id("nPlanID", nPlanID));
            return "Plan Deleted Successfully";
        }

        #endregion

        #region Features of a plan

        /// <summary>
        /// Every feature, with its nId, sPlanName and sPlanValue in the plan (nId 0 and empty
        /// values where the plan has none yet), and nFeaturesID, sFeaturesFullName.
        /// </summary>
        public DataTable GetTaxonomyAssignFeature(int nTaxonomyID, int nPlanID)
        {
            return GetTable("GetAssignFeature", Id("nPlanID", nPlanID));
        }

        public ClsCpFrmAssignFeature GetTaxonomyAssignFeatureByID(int nId)
        {
            ClsCpFrmAssignFeature ClsFeature = new ClsCpFrmAssignFeature();
            DataTable dt = GetTable("GetAssignFeatureByID", Id("nId", nId));
            if (dt.Rows.Count > 0)
            {
                ClsFeature.nId = Convert.ToInt32(dt.Rows[0]["nId"]);
                ClsFeature.nPlanID = Convert.ToInt32(dt.Rows[0]["nPlanID"]);
                ClsFeature.nFeaturesID = Convert.ToInt32(dt.Rows[0]["nFeaturesID"]);
                ClsFeature.sPlanName = Convert.ToString(dt.Rows[0]["sPlanName"]);
                ClsFeature.sPlanValue = Convert.ToString(dt.Rows[0]["sPlanValue"]);
            }
            return ClsFeature;
        }

        /// <summary>
        /// Insert and update share this builder; sPlanName and sPlanValue are the text this plan
        /// holds for the one feature nFeaturesID.
        /// </summary>
        private Hashtable Feature(int nId, ClsCpFrmAssignFeature ClsFeature)
        {
            Hashtable hst = Id("nId", nId);
            hst.Add("nPlanID", ClsFeature.nPlanID);
            hst.Add("nFeaturesID", ClsFeature.nFeaturesID);
            hst.Add("sPlanName", ClsFeature.sPlanName);
            hst.Add("sPlanValue", ClsFeature.sPlanValue);
            return hst;
        }

        public string InsertTaxonomyAssignFeature(ClsCpFrmAssignFeature ClsFeature)
        {
            // Insert and update return the same message, so the text does not tell the caller
            // which one ran.
            Execute("InsertAssignFeature", Feature(0, ClsFeature));
            return "Features Saved Successfully";
        }

        public string UpdateTaxonomyAssignFeature(int nId, ClsCpFrmAssignFeature ClsFeature)
        {
            Execute("UpdateAssignFeature", Feature(nId, ClsFeature));
            return "Features Saved Successfully";
        }

        public string DeleteTaxonomyAssignFeature(int nId, ClsCpFrmAssignFeature ClsFeature)
        {
            Execute("DeleteAssignFeature", Id("nId", nId));
            return "Feature Deleted Successfully";
        }

        #endregion

        #region Plans given to companies

        /// <summary>Rows of nId, nPlanID, uCompID, sCompanyName, sPlanFullName for the taxonomy.</summary>
        public DataTable GetTaxonomyAssignCompany(int nTaxonomyID)
        {
            return GetTable("GetAssignCompany", Id("nTaxonomyID", nTaxonomyID));
        }

        /// <summary>
        /// Serves both company lookups; it reads the first row only and leaves the holder's
        /// defaults, Guid.Empty for uCompID among them, when no row comes back.
        /// </summary>
        private ClsCpFrmAssignCompany AssignCompany(DataTable dt)
        {
            ClsCpFrmAssignCompany ClsCompany = new ClsCpFrmAssignCompany();
            if (dt.Rows.Count > 0)
            {
                ClsCompany.nId = Convert.ToInt32(dt.Rows[0]["nId"]);
                ClsCompany.nTaxonomyID = Convert.ToInt32(dt.Rows[0]["nTaxonomyID"]);
                ClsCompany.nPlanID = Convert.ToInt32(dt.Rows[0]["nPlanID"]);
                // The value is read through its string form, so it must parse as a Guid; a DBNull
                // gives an empty string, and the Guid constructor throws FormatException on it.
                ClsCompany.uCompID = new Guid(dt.Rows[0]["uCompID"].ToString());
                ClsCompany.nStatus = Convert.ToInt32(dt.Rows[0]["nStatus"]);
            }
            return ClsCompany;
        }

        public ClsCpFrmAssignCompany GetTaxonomyAssignCompanyByID(int nId)
        {
            return AssignCompany(GetTable("GetAssignCompanyByID", Id("nId", nId)));
        }

        /// <summary>The plan given to the company, if any.</summary>
        public ClsCpFrmAssignCompany GetTaxonomyAssignCompanyByCompanyID(Guid uCompID)
        {
            // Passes 0 as the id to leave out of the search.
            return GetTaxonomyAssignCompanyByCompanyID(uCompID, 0);
        }

        /// <summary>A plan given to the company other than the one of id nId, if any.</summary>
        public ClsCpFrmAssignCompany GetTaxonomyAssignCompanyByCompanyID(Guid uCompID, int nId)
        {
            // Both the id to leave out and the company go to GetAssignCompanyByCompany, so a
            // caller working on assignment nId finds only the company's other assignments.
            Hashtable hst = Id("nId", nId);
            hst.Add("uCompID", uCompID);
            return AssignCompany(GetTable("GetAssignCompanyByCompany", hst));
        }

        /// <summary>
        /// Insert and update both send all five values; nStatus is taken from the holder as the
        /// caller set it.
        /// </summary>
        private Hashtable Company(int nId, ClsCpFrmAssignCompany ClsCompany)
        {
            Hashtable hst = Id("nId", nId);
            hst.Add("nTaxonomyID", ClsCompany.nTaxonomyID);
            hst.Add("nPlanID", ClsCompany.nPlanID);
            hst.Add("uCompID", ClsCompany.uCompID);
            hst.Add("nStatus", ClsCompany.nStatus);
            return hst;
        }

        public string InsertTaxonomyAssignCompany(ClsCpFrmAssignCompany ClsCompany)
        {
            Execute("InsertAssignCompany", Company(0, ClsCompany));
            return "Plan Assigned Successfully";
        }

        public string UpdateTaxonomyAssignCompany(int nId, ClsCpFrmAssignCompany ClsCompany)
        {
            Execute("UpdateAssignCompany", Company(nId, ClsCompany));
            return "Plan Assignment Updated Successfully";
        }

        public string DeleteTaxonomyAssignCompany(int nId, ClsCpFrmAssignCompany ClsCompany)
        {
            // Only the assignment id is sent.
            Execute("DeleteAssignCompany", Id("nId", nId));
            return "Plan Assignment Deleted Successfully";
        }

        #endregion
    }
}

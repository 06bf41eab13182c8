/*
 * Reads and deletes a company's mail configurations, each through spMailConfig with an Action
 * value selecting the operation.
 */
using System;
using System.Collections;
using System.Data;

namespace BLayer
{
    /// <summary>The company's mail configurations (spMailConfig).</summary>
    public class clsFrmMailConfig
    {
        clsDBOperation objMain = new clsDBOperation();

        /// <summary>The mail configurations of a company.</summary>
        public DataTable GetMailConfigbyCompany(Guid uCompID)
        {
            Hashtable hst = new Hashtable();
            hst.Add("Action", "GetByCompany");
            // The Guid is passed in its string form, not as a Guid value.
            hst.Add("uCompID", uCompID.ToString());
            return objMain.GetDataTable("spMailConfig", CommandType.StoredProcedure, hst);
        }

        public void Delete(short nMailConfigId)
        {
            Hashtable hst = new Hashtable();
            hst.Add("Action", "Delete");
            // Only the configuration id is sent, so the row is chosen by id alone, without the
            // company.
            hst.Add("nMailConfigId", nMailConfigId);
            objMain.ExecuteNonQuery("spMailConfig", CommandType.StoredProcedure, hst);
        }
    }
}

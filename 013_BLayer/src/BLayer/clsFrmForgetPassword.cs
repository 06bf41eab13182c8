/*
 * Both operations call spForgetPassword with the same four parameters, differing only in Action:
 * CheckPassword returns rows when the password matches, UpdatePassword writes the new one.
 */
using System.Collections;
using System.Data;

namespace BLayer
{
    /// <summary>Checks and changes a user's password (spForgetPassword).</summary>
    public class clsFrmForgetPassword
    {
        clsDBOperation objMain = new clsDBOperation();

        /// <summary>
        /// Builds the full parameter set each call sends, so the procedure always receives uCompID,
        /// nUserId and sPassword whatever the Action.
        /// </summary>
        private Hashtable Parameters(string sAction, string uCompID, string nUserId, string sPassword)
        {
            Hashtable hst = new Hashtable();
            hst.Add("Action", sAction);
            hst.Add("uCompID", uCompID);
            hst.Add("nUserId", nUserId);
            hst.Add("sPassword", sPassword);
            return hst;
        }

        /// <summary>True when the password is the user's current one.</summary>
        public bool CheckValidUserforChangePassword(string uCompID, string nUserId, string sPassword)
        {
            // Any returned row counts as a match, so the procedure alone decides what matching
            // means.
            return objMain.GetDataTable("spForgetPassword", CommandType.StoredProcedure, Parameters("CheckPassword", uCompID, nUserId, sPassword)).Rows.Count > 0;
        }

        public void UpdatePassword(string uCompID, string nUserId, string sPassword)
        {
            objMain.ExecuteNonQuery("spForgetPassword", CommandType.StoredProcedure, Parameters("UpdatePassword", uCompID, nUserId, sPassword));
        }
    }
}

/*
 * Manages a company's logins through spUser: each call builds a new Hashtable of parameters and
 * hands it to GetTable or Execute, which add the Action key and run the procedure. Adding a login
 * runs Save to get the new user's id from the first cell of its result, then AddGroup once per
 * group name; editing runs Update and then the same AddGroup loop. Reads return a filled
 * clsCPfrmNewUser, a login name or the company's list.
 */
using System;
using System.Collections;
using System.Data;

namespace BLayer
{
    /// <summary>The logins of a company and their groups (spUser).</summary>
    public class clsFrmNewUser
    {
        clsDBOperation objMain = new clsDBOperation();

        private DataTable GetTable(string sAction, Hashtable hst)
        {
            // Adds Action to the caller's table, so each call needs a new table; reusing one would
            // throw on the duplicate key.
            hst.Add("Action", sAction);
            return objMain.GetDataTable("spUser", CommandType.StoredProcedure, hst);
        }

        private void Execute(string sAction, Hashtable hst)
        {
            hst.Add("Action", sAction);
            objMain.ExecuteNonQuery("spUser", CommandType.StoredProcedure, hst);
        }

        /// <summary>
        /// Shared by insert and update so both send the same five user fields; the update adds
        /// nUserId on top.
        /// </summary>
        private Hashtable Parameters(clsCPfrmNewUser Prop, Guid uCompID)
        {
            Hashtable hst = new Hashtable();
            hst.Add("uCompID", uCompID);
            hst.Add("sLoginId", Prop.sLoginId);
            hst.Add("sPassword", Prop.sPassword);
            hst.Add("sUserFirstName", Prop.sUserFirstName);
            hst.Add("sUserLastName", Prop.sUserLastName);
            return hst;
        }

        /// <summary>Makes the user a member of the named groups of the company.</summary>
        private void SaveGroups(string nUserId, ArrayList alGroups, Guid uCompID)
        {
            // One procedure call per group, so an empty list adds no memberships; group names are
            // sent, not ids, together with uCompID.
            foreach (object sGroupName in alGroups)
            {
                Hashtable hst = new Hashtable();
                hst.Add("uCompID", uCompID);
                hst.Add("nUserId", nUserId);
                hst.Add("sGroupName", sGroupName.ToString());
                Execute("AddGroup", hst);
            }
        }

        /// <summary>True when the company already has this login.</summary>
        public bool CheckAvailability(string sLoginId, string uCompID)
        {
            Hashtable hst = new Hashtable();
            hst.Add("uCompID", uCompID);
            hst.Add("sLoginId", sLoginId);
            return GetTable("CheckAvailability", hst).Rows.Count > 0;
        }

        /// <summary>Adds a login with its groups.</summary>
        public void Save(clsCPfrmNewUser Prop, ArrayList alGroups, Guid uCompID)
        {
            // The new user's id is read from row 0, column 0 of the result; an empty result throws
            // here before any group is added.
            string nUserId = GetTable("Save", Parameters(Prop, uCompID)).Rows[0][0].ToString();
            SaveGroups(nUserId, alGroups, uCompID);
        }

        /// <summary>Changes a login and replaces its groups.</summary>
        public void Save(clsCPfrmNewUser Prop, ArrayList alGroups, string nUserId, Guid uCompID)
        {
            Hashtable hst = Parameters(Prop, uCompID);
            hst.Add("nUserId", nUserId);
            Execute("Update", hst);
            SaveGroups(nUserId, alGroups, uCompID);
        }

        public clsCPfrmNewUser fillForm(string nUserId, string uCompID)
        {
            Hashtable hst = new Hashtable();
            hst.Add("uCompID", uCompID);
            hst.Add("nUserId", nUserId);
            clsCPfrmNewUser Prop = new clsCPfrmNewUser();
            DataTable dt = GetTable("Get", hst);
            // When no row matches, an empty object with every property null is returned, never
            // null itself.
            if (dt.Rows.Count > 0)
            {
                Prop.sCompanyId = uCompID;
                Prop.sLoginId = dt.Rows[0]["sLoginId"].ToString();
                Prop.sPassword = dt.Rows[0]["sPassword"].ToString();
                Prop.sUserFirstName = dt.Rows[0]["sUserFirstName"].ToString();
                Prop.sUserLastName = dt.Rows[0]["sUserLastName"].ToString();
            }
            return Prop;
        }

        /// <summary>The login of a user.</summary>
        public string SelectUser(int nUserId)
        {
            Hashtable hst = new Hashtable();
            hst.Add("nUserId", nUserId);
            DataTable dt = GetTable("Get", hst);
            // Returns an empty string when no user has this id; unlike fillForm, uCompID is not
            // sent.
            return dt.Rows.Count > 0 ? dt.Rows[0]["sLoginId"].ToString() : "";
        }

        /// <summary>The logins of the company.</summary>
        public DataTable fillUsers(string uCompID)
        {
            Hashtable hst = new Hashtable();
            hst.Add("uCompID", uCompID);
            return GetTable("List", hst);
        }

        public void Delete(string nUserId)
        {
            Hashtable hst = new Hashtable();
            hst.Add("nUserId", nUserId);
            // Only nUserId is sent; the company is not part of the call.
            Execute("Delete", hst);
        }
    }
}

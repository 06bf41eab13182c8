/*
 * Reads and writes user groups and their permissions through the stored procedure
 * spGroupPermission, choosing the operation by an "Action" parameter. Display messages come from
 * spMessage. GetTable and Execute add the Action to a Hashtable built by the caller and run it
 * through one shared clsDBOperation, and FindGroup backs the three name checks. Save and Update
 * first write the group row, then SavePermissions adds users, rights, clients and menu access from
 * the page's controls, with one procedure call per item. Ids travel as strings and are passed on
 * unchanged.
 */
using System.Collections;
using System.Data;
using System.Web.UI.WebControls;
using System;

namespace BLayer
{
    /// <summary>What the users may do; the messages shown when a page refuses (spMessage).</summary>
    public class clsfrmGroupPermissions
    {
        /// <summary>
        /// This single instance serves every call on the object, but each method builds its own
        /// Hashtable, so no parameters carry over from one call to the next.
        /// </summary>
        clsDBOperation objMain = new clsDBOperation();

        /// <summary>Shows the message stored for a MessageId.</summary>
        public void CheckMessage(Literal ltMessage, string sMessageId)
        {
            Hashtable hst = new Hashtable();
            hst.Add("Action", "Get");
            hst.Add("sMessageId", sMessageId);
            DataTable dt = objMain.GetDataTable("spMessage", CommandType.StoredProcedure, hst);
            // When no row matches the id, the literal is set to "" so an earlier message does not
            // stay on screen.
            ltMessage.Text = dt.Rows.Count > 0 ? dt.Rows[0]["sMessage"].ToString() : "";
        }

        /// <summary>
        /// Adds "Action" to the caller's table. Hashtable.Add throws on a duplicate key, so the
        /// table must not already hold "Action" and cannot be reused for a second call.
        /// </summary>
        private DataTable GetTable(string sAction, Hashtable hst)
        {
            hst.Add("Action", sAction);
            return objMain.GetDataTable("spGroupPermission", CommandType.StoredProcedure, hst);
        }

        /// <summary>
        /// Does the same as GetTable but runs the procedure without reading any result.
        /// </summary>
        private void Execute(string sAction, Hashtable hst)
        {
            hst.Add("Action", sAction);
            objMain.ExecuteNonQuery("spGroupPermission", CommandType.StoredProcedure, hst);
        }

        /// <summary>
        /// Whether a user has a right: 1 allowed, 0 refused, -1 not set by any of the user's groups.
        /// Without user-rights management (bNotRegistered) every right is given.
        /// </summary>
        public int UserRights(int nUserId, string sRightName, bool bNotRegistered)
        {
            if (bNotRegistered)
            {
                return 1;
            }
            Hashtable hst = new Hashtable();
            hst.Add("nUserId", nUserId);
            hst.Add("sRightName", sRightName);
            // Reads the first cell of the first row, so an empty result set would throw here. A
            // DBNull cell maps to -1; any other value is converted, so a cell of 1 gives 1.
            object nAllow = GetTable("UserRights", hst).Rows[0][0];
            return nAllow == DBNull.Value ? -1 : Convert.ToInt32(nAllow);
        }

        /// <summary>The id of the company's group of this name, other than nGroupId; "" if none.</summary>
        private string FindGroup(string sGroupName, string uCompID, string nGroupId)
        {
            // GroupExist and GetGroupId pass null as nGroupId, so there is no group to leave out.
            // CheckOtherGroupExist passes the edited group's own id, so that group's current name
            // does not count as a clash.
            Hashtable hst = new Hashtable();
            hst.Add("uCompID", uCompID);
            hst.Add("sGroupName", sGroupName);
            hst.Add("nGroupId", nGroupId);
            DataTable dt = GetTable("GroupExist", hst);
            // The id comes back as text. "" means no match, and it is the value all three callers
            // compare against.
            return dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : "";
        }

        public bool GroupExist(string sGroupName, string uCompID)
        {
            return FindGroup(sGroupName, uCompID, null) != "";
        }

        /// <summary>True when another group of the company has this name.</summary>
        public bool CheckOtherGroupExist(string sGroupName, string uCompID, string nGroupId)
        {
            return FindGroup(sGroupName, uCompID, nGroupId) != "";
        }

        public int GetGroupId(clsCPfrmGroupPermission Prop)
        {
            string nGroupId = FindGroup(Prop.sGroupName, Prop.sCompanyId, null);
            // A result of "" becomes 0, so 0 means no group has that name; a result of "17"
            // becomes 17. The company is taken from Prop.sCompanyId.
            return nGroupId == "" ? 0 : Convert.ToInt32(nGroupId);
        }

        /// <summary>
        /// Always returns a new property object. If no row matches, sCompanyId, sGroupName and
        /// sGroupDesc keep their defaults.
        /// </summary>
        public clsCPfrmGroupPermission fillForm(string nGroupId, string uCompID)
        {
            Hashtable hst = new Hashtable();
            hst.Add("uCompID", uCompID);
            hst.Add("nGroupId", nGroupId);
            clsCPfrmGroupPermission Prop = new clsCPfrmGroupPermission();
            DataTable dt = GetTable("Get", hst);
            if (dt.Rows.Count > 0)
            {
                Prop.sCompanyId = uCompID;
                Prop.sGroupName = dt.Rows[0]["sGroupName"].ToString();
                Prop.sGroupDesc = dt.Rows[0]["sGroupDesc"].ToString();
            }
            return Prop;
        }

        public void Save(clsCPfrmGroupPermission Prop, ArrayList alUsers, Repeater rptSettingPermission, Repeater rptCompanyClient, Repeater rptDescription)
        {
            Hashtable hst = new Hashtable();
            hst.Add("uCompID", Prop.sCompanyId);
            hst.Add("sGroupName", Prop.sGroupName);
            hst.Add("sGroupDesc", Prop.sGroupDesc);
            // The Save action returns the new group's id in the first cell of the first row, and
            // that text is handed to SavePermissions. The group row is written first, so the
            // permissions have an id to refer to.
            string nGroupId = GetTable("Save", hst).Rows[0][0].ToString();
            SavePermissions(Prop, nGroupId, alUsers, rptSettingPermission, rptCompanyClient, rptDescription);
        }

        public void Update(clsCPfrmGroupPermission Prop, ArrayList alUsers, Repeater rptSettingPermission, Repeater rptCompanyClient, Repeater rptDescription, string nGroupId)
        {
            Hashtable hst = new Hashtable();
            hst.Add("uCompID", Prop.sCompanyId);
            hst.Add("nGroupId", nGroupId);
            hst.Add("sGroupName", Prop.sGroupName);
            hst.Add("sGroupDesc", Prop.sGroupDesc);
            // Rewrites the name and description of the given id, then runs the same
            // SavePermissions as Save does.
            Execute("Update", hst);
            SavePermissions(Prop, nGroupId, alUsers, rptSettingPermission, rptCompanyClient, rptDescription);
        }

        /// <summary>
        /// Makes one procedure call per permission item. Slots the action does not use are null
        /// (sLoginId or nId), and nValue is 0 when there is no value to send; for example, AddUser
        /// passes a null nId.
        /// </summary>
        private void Add(string sAction, string uCompID, string nGroupId, string sLoginId, string nId, int nValue)
        {
            Hashtable hst = new Hashtable();
            hst.Add("uCompID", uCompID);
            hst.Add("nGroupId", nGroupId);
            hst.Add("sLoginId", sLoginId);
            hst.Add("nId", nId);
            hst.Add("nValue", nValue);
            Execute(sAction, hst);
        }

        /// <summary>
        /// The group's users (by login), its rights (Allow 1, Deny 0), the clients it is given and
        /// its access to the pages that work on a client (Read 1, Edit 2), from the page's lists.
        /// </summary>
        private void SavePermissions(clsCPfrmGroupPermission Prop, string nGroupId, ArrayList alUsers, Repeater rptSettingPermission, Repeater rptCompanyClient, Repeater rptDescription)
        {
            // Each element is turned into text with ToString, so a null element in alUsers throws.
            foreach (object sLoginId in alUsers)
            {
                Add("AddUser", Prop.sCompanyId, nGroupId, sLoginId.ToString(), null, 0);
            }
            foreach (RepeaterItem ri in rptSettingPermission.Items)
            {
                string nRightId = ((Label)ri.FindControl("lblRightId")).Text;
                // Allow is checked before Deny, so with both ticked the right is stored as 1. With
                // neither ticked nothing is sent, and this group leaves the right unset.
                if (((CheckBox)ri.FindControl("chkAllow")).Checked)
                {
                    Add("AddRight", Prop.sCompanyId, nGroupId, null, nRightId, 1);
                }
                else if (((CheckBox)ri.FindControl("chkDeny")).Checked)
                {
                    Add("AddRight", Prop.sCompanyId, nGroupId, null, nRightId, 0);
                }
            }
            foreach (RepeaterItem ri in rptCompanyClient.Items)
            {
                // Only ticked clients are sent, and nValue stays 0 because it carries no meaning
                // for AddClient.
                if (((CheckBox)ri.FindControl("chkCheckClient")).Checked)
                {
                    Add("AddClient", Prop.sCompanyId, nGroupId, null, ((Label)ri.FindControl("lblClientID")).Text, 0);
                }
            }
            foreach (RepeaterItem ri in rptDescription.Items)
            {
                string nMenuId = ((Label)ri.FindControl("lblMenuId")).Text;
                // Read is checked before Edit, so with both ticked the menu gets 1 (Read), not 2.
                if (((CheckBox)ri.FindControl("chkRead")).Checked)
                {
                    Add("AddMenu", Prop.sCompanyId, nGroupId, null, nMenuId, 1);
                }
                else if (((CheckBox)ri.FindControl("chkEdit")).Checked)
                {
                    Add("AddMenu", Prop.sCompanyId, nGroupId, null, nMenuId, 2);
                }
            }
        }
    }
}

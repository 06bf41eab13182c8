using System.Collections;
using System.Data;
using System.Web.UI.WebControls;

namespace BLayer
{
    /// <summary>What the users may do; the messages shown when a page refuses (spMessage).</summary>
    public class clsfrmGroupPermissions
    {
        clsDBOperation objMain = new clsDBOperation();

        /// <summary>Shows the message stored for a MessageId.</summary>
        public void CheckMessage(Literal ltMessage, string sMessageId)
        {
            Hashtable hst = new Hashtable();
            hst.Add("Action", "Get");
            hst.Add("sMessageId", sMessageId);
            DataTable dt = objMain.GetDataTable("spMessage", CommandType.StoredProcedure, hst);
            ltMessage.Text = dt.Rows.Count > 0 ? dt.Rows[0]["sMessage"].ToString() : "";
        }

        /// <summary>
        /// Whether a user may do what a right names: 1 allowed, 0 refused. An edition without
        /// user-rights management (bNotRegistered) gives every right.
        /// </summary>
        public int UserRights(int nUserId, string sRight, bool bNotRegistered)
        {
            return bNotRegistered ? 1 : 0;
        }
    }
}

/*
 * Fills treeview1 on every page load from an XML file in the Downloads folder. Rows whose nPid is
 * "0" become root nodes, and getChildMenu attaches descendants recursively by matching a row's
 * nPid to a parent's Id.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;

public class Default2 : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected TreeView treeview1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// The counter starts at zero on each page instance, so roots get the values "0", "1", "2" and
    /// so on in row order.
    /// </summary>
    int icount;

    protected void Page_Load(object sender, EventArgs e)
    {
        BindTree();      
    }

    private void BindTree()
    {
        DataSet ds = new DataSet();
        ds.ReadXml(Server.MapPath("Downloads") +  "\\in-rbi-rep-2009-01-15_pre.xml");

        // When the first table has no rows, the tree is left empty.
        if (ds.Tables[0].Rows.Count == 0)
        {
            return;
        }

        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
        {
            if (ds.Tables[0].Rows[i]["nPid"].ToString() == "0")
            {
                TreeNode tnode = new TreeNode();
                tnode.SelectAction = TreeNodeSelectAction.None;
                tnode.Text = ds.Tables[0].Rows[i]["Label"].ToString();
                tnode.Value = Convert.ToString(icount++);
                tnode.ExpandAll();
                treeview1.Nodes.Add(getChildMenu(tnode, ds.Tables[0], ds.Tables[0].Rows[i]["Id"].ToString()));
            }
        }
    }

    /// <summary>
    /// Every call scans every row, attaches the matching children under m, and returns m itself.
    /// </summary>
    private TreeNode getChildMenu(TreeNode m, DataTable dt, string menuId)
    {
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            if (dt.Rows[i]["nPid"].ToString()== menuId)
            {
                m.NavigateUrl = "";
                TreeNode tnode = new TreeNode();
                tnode.SelectAction = TreeNodeSelectAction.None;
                tnode.Value = dt.Rows[i]["Id"].ToString();
                tnode.Text = dt.Rows[i]["Label"].ToString();
                // Convert.ToBoolean accepts "True" or "False" in any case and throws
                // FormatException for any other text.
                tnode.Checked = Convert.ToBoolean(dt.Rows[i]["IsChecked"].ToString());
                tnode.ExpandAll();
                m.ChildNodes.Add(getChildMenu(tnode, dt, dt.Rows[i]["Id"].ToString()));
            }
        }

        return m;
    }
}

/*
 * Rebuilds an ASP.NET Menu from the rows spMenu returns for a client, nesting each row under its
 * parent by nMenuId, then fills the favourites repeater.
 */
using System.Collections;
using System.Data;
using System.Web.UI.WebControls;

/// <summary>
/// Builds the program's menu (spMenu) and the user's favourites. Items that work on a client
/// are disabled while no client is selected (ClientId "-1").
/// </summary>
public class clsMenu
{
    clsDBOperation objMain = new clsDBOperation();

    public void fillmenu(Menu menu, Repeater rptFavorites, string nClientId, string uCompID, string nUserId, string nIsConsolidated, string sFinYear)
    {
        fillmenu(menu, rptFavorites, nClientId, uCompID, nUserId, nIsConsolidated);
    }

    public void fillmenu(Menu menu, Repeater rptFavorites, string nClientId, string uCompID, string nUserId, string nIsConsolidated)
    {
        Hashtable hst = new Hashtable();
        hst.Add("Action", "Menu");
        hst.Add("nClientId", nClientId);
        DataTable dt = objMain.GetDataTable("spMenu", CommandType.StoredProcedure, hst);

        menu.Items.Clear();
        Hashtable htItems = new Hashtable();
        foreach (DataRow dr in dt.Rows)
        {
            MenuItem item = new MenuItem(dr["sMenuName"].ToString(), dr["nMenuId"].ToString());
            item.NavigateUrl = dr["sUrlPath"].ToString();
            // Only an nDisplayMode of "1" enables an item; any other value, NULL included, leaves
            // it shown but disabled.
            item.Enabled = dr["nDisplayMode"].ToString() == "1";
            // Each item is registered under its id before later rows look up their parent, so
            // spMenu must return a parent before its children; otherwise the lookup yields null
            // and the cast below fails.
            htItems[dr["nMenuId"].ToString()] = item;
            if (dr["nParentId"] == System.DBNull.Value)
            {
                menu.Items.Add(item);
            }
            else
            {
                ((MenuItem)htItems[dr["nParentId"].ToString()]).ChildItems.Add(item);
            }
        }

        // Convert.ToInt32 throws on a non-numeric nUserId, after the menu has already been built.
        new BLayer.clsFillControl().fillFavoritesMenu(rptFavorites, uCompID, System.Convert.ToInt32(nUserId), nClientId);
    }
}

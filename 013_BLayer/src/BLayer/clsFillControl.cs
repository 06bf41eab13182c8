using System;
using System.Collections;
using System.Data;
using System.Web.UI.WebControls;

namespace BLayer
{
    /// <summary>Fills the program's lists (spFillControl).</summary>
    public class clsFillControl
    {
        clsDBOperation objMain = new clsDBOperation();

        /// <summary>A list from one of the list procedures (rows of nId, sName), with "Select One"
        /// first when bSelectOne.</summary>
        private void Fill(ListControl ctl, string sProcedure, string sAction, string sName, object oValue, bool bSelectOne)
        {
            Hashtable hst = new Hashtable();
            hst.Add("Action", sAction);
            hst.Add(sName, oValue);
            objMain.FillDropDownList(ctl, sProcedure, CommandType.StoredProcedure, hst, "sName", "nId");
            if (bSelectOne)
            {
                ctl.Items.Insert(0, new ListItem("Select One", "0"));
            }
        }

        /// <summary>The states of a country.</summary>
        public void fillStates(DropDownList ddl, string nCountryID)
        {
            Fill(ddl, "spFillControl", "States", "nCountryID", nCountryID, true);
        }

        /// <summary>The cities of a state.</summary>
        public void fillDistrict(DropDownList ddl, string nStateID)
        {
            Fill(ddl, "spFillControl", "Cities", "nStateID", nStateID, true);
        }

        private void FillList(DropDownList ddl, string sQuery)
        {
            objMain.FillDropDownList(ddl, sQuery, CommandType.Text, null, "sName", "nId");
            ddl.Items.Insert(0, new ListItem("Select One", "0"));
        }

        public void fillCountry(DropDownList ddl)
        {
            Fill(ddl, "spFillTxControl", "Countries", "nId", null, true);
        }

        public void FillSecreatQuestion(DropDownList ddl)
        {
            FillList(ddl, "SELECT nScrQestionId AS nId, sQuestion AS sName FROM tblSecretQuestion ORDER BY nScrQestionId");
        }

        /// <summary>The companies, by company id.</summary>
        public void fillCompany(DropDownList ddl)
        {
            FillList(ddl, "SELECT sCompanyId AS nId, sCompanyName AS sName FROM tblCompany ORDER BY sCompanyName");
        }

        /// <summary>The items of one of the program's lists (tblItemList): 1 taxonomies, 2 company
        /// types, 3 types of company, 4 share capital, 5 classes of company.</summary>
        public void FillItemList(ListControl ctl, int nListId)
        {
            Fill(ctl, "spFillTxControl", "ItemList", "nId", nListId, ctl is DropDownList);
        }

        /// <summary>The countries of the taxonomy's address lists, with the named one selected.</summary>
        public void FillTxContory(DropDownList ddl, string sCountryName, bool bSelectOne)
        {
            Fill(ddl, "spFillTxControl", "Countries", "nId", null, bSelectOne);
            ddl.SelectedIndex = ddl.Items.IndexOf(ddl.Items.FindByText(sCountryName));
        }

        /// <summary>The states of a country, named in capitals as the taxonomy writes them.</summary>
        public void FillTxState(DropDownList ddl, string nCountryId, bool bSelectOne)
        {
            Fill(ddl, "spFillTxControl", "States", "nId", nCountryId, bSelectOne);
        }

        /// <summary>The districts of a state.</summary>
        public void FillTxDistrict(DropDownList ddl, string nStateId, bool bSelectOne)
        {
            Fill(ddl, "spFillTxControl", "Districts", "nId", nStateId, bSelectOne);
        }

        /// <summary>The user's favourite pages.</summary>
        public void fillFavoritesMenu(Repeater rptFavorites, string uCompID, int nUserId)
        {
            fillFavoritesMenu(rptFavorites, uCompID, nUserId, null);
        }

        /// <summary>The user's favourite pages; those that work on a client are disabled while none is selected.</summary>
        public void fillFavoritesMenu(Repeater rptFavorites, string uCompID, int nUserId, string nClientId)
        {
            Hashtable hst = new Hashtable();
            hst.Add("Action", "Favorites");
            hst.Add("nUserId", nUserId);
            hst.Add("nClientId", nClientId);
            DataTable dt = objMain.GetDataTable("spMenu", CommandType.StoredProcedure, hst);
            dt.Columns.Add("DisplayMode1", typeof(bool), "nDisplayMode = 1");
            rptFavorites.DataSource = dt;
            rptFavorites.DataBind();
        }

        private DataTable GroupList(string sAction, string uCompID, string nGroupId, string nUserId)
        {
            Hashtable hst = new Hashtable();
            hst.Add("Action", sAction);
            hst.Add("uCompID", uCompID);
            hst.Add("nGroupId", nGroupId);
            hst.Add("nUserId", nUserId);
            return objMain.GetDataTable("spGroupPermission", CommandType.StoredProcedure, hst);
        }

        private void Fill(ListBox lst, DataTable dt, string sTextField, string sValueField)
        {
            lst.DataSource = dt;
            lst.DataTextField = sTextField;
            lst.DataValueField = sValueField;
            lst.DataBind();
        }

        /// <summary>The groups of the company.</summary>
        public void fillGroupListBox(ListBox lst, string uCompID)
        {
            fillGroupListBox(lst, uCompID, null);
        }

        /// <summary>The groups of the company the user belongs to.</summary>
        public void fillGroupListBox(ListBox lst, string uCompID, string nUserId)
        {
            Fill(lst, GroupList("Groups", uCompID, null, nUserId), "sGroupName", "nGroupId");
        }

        /// <summary>The logins of the company.</summary>
        public void fillUserListBox(ListBox lst, string uCompID)
        {
            fillUserListBox(lst, uCompID, null);
        }

        /// <summary>The logins of the company in the group.</summary>
        public void fillUserListBox(ListBox lst, string uCompID, string nGroupId)
        {
            Fill(lst, GroupList("Users", uCompID, nGroupId, null), "sLoginId", "nUserId");
        }

        /// <summary>The rights, none allowed or denied.</summary>
        public DataTable fillGroupRepeater()
        {
            return fillGroupRepeater(null);
        }

        /// <summary>The rights, as the group allows or denies them.</summary>
        public DataTable fillGroupRepeater(string nGroupId)
        {
            return GroupList("Rights", null, nGroupId, null);
        }

        /// <summary>"All" (client 0) and the company's clients, none given.</summary>
        public DataTable fillClientMasterRepeater(Guid uCompID)
        {
            return fillClientMasterRepeater(uCompID, null);
        }

        /// <summary>"All" (client 0) and the company's clients, checked when given to the group.</summary>
        public DataTable fillClientMasterRepeater(Guid uCompID, string nGroupId)
        {
            return GroupList("Clients", uCompID.ToString(), nGroupId, null);
        }

        /// <summary>The pages that work on a client, with no access.</summary>
        public DataTable fillClientPermissionRepeater()
        {
            return GroupList("Menus", null, null, null);
        }

        /// <summary>The pages that work on a client, with the group's read or edit access.</summary>
        public DataTable fillClientPermissionRepeater(string nGroupId, Guid uCompID)
        {
            return GroupList("Menus", uCompID.ToString(), nGroupId, null);
        }
    }
}

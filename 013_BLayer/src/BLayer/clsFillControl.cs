using System.Collections;
using System.Data;
using System.Web.UI.WebControls;

namespace BLayer
{
    /// <summary>Fills the program's lists (spFillControl).</summary>
    public class clsFillControl
    {
        clsDBOperation objMain = new clsDBOperation();

        private void Fill(DropDownList ddl, string sAction, string sName, string sValue)
        {
            Hashtable hst = new Hashtable();
            hst.Add("Action", sAction);
            hst.Add(sName, sValue);
            objMain.FillDropDownList(ddl, "spFillControl", CommandType.StoredProcedure, hst, "sName", "nId");
            ddl.Items.Insert(0, new ListItem("Select One", "0"));
        }

        /// <summary>The states of a country.</summary>
        public void fillStates(DropDownList ddl, string nCountryID)
        {
            Fill(ddl, "States", "nCountryID", nCountryID);
        }

        /// <summary>The cities of a state.</summary>
        public void fillDistrict(DropDownList ddl, string nStateID)
        {
            Fill(ddl, "Cities", "nStateID", nStateID);
        }

        private void FillList(DropDownList ddl, string sQuery)
        {
            objMain.FillDropDownList(ddl, sQuery, CommandType.Text, null, "sName", "nId");
            ddl.Items.Insert(0, new ListItem("Select One", "0"));
        }

        public void fillCountry(DropDownList ddl)
        {
            FillList(ddl, "SELECT nCountryID AS nId, sCountryName AS sName FROM tblCountry ORDER BY sCountryName");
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
    }
}

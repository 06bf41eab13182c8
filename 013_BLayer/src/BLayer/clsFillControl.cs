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
    }
}

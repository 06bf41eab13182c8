/*
 * Saves a company entered in the CMS by passing every property of clsCPfrmNewCompany to
 * spNewCompany, with Action set to Save.
 */
using System.Collections;
using System.Data;

namespace BLayer
{
    /// <summary>Companies added in the CMS (spNewCompany).</summary>
    public class clsFrmNewCompany
    {
        clsDBOperation objMain = new clsDBOperation();

        public void Save(clsCPfrmNewCompany Prop)
        {
            Hashtable hst = new Hashtable();
            hst.Add("Action", "Save");
            hst.Add("sCompanyId", Prop.sCompanyId);
            hst.Add("sCompanyName", Prop.sCompanyName);
            hst.Add("sBuildingName", Prop.sBuildingName);
            hst.Add("sBuildingNo", Prop.sBuildingNo);
            hst.Add("sArea", Prop.sArea);
            hst.Add("nCityID", Prop.nCityID);
            hst.Add("nStateID", Prop.nStateID);
            hst.Add("nCountryID", Prop.nCountryID);
            hst.Add("sPIN", Prop.sPIN);
            // The call runs as a single statement and reads nothing back, so any id the procedure
            // assigns is not returned to the caller.
            objMain.ExecuteNonQuery("spNewCompany", CommandType.StoredProcedure, hst);
        }
    }
}

/*
 * Copies twenty client fields one by one between the page's property object and the LINQ row, in
 * both directions. getPropClientMaster writes into the row it is given and returns that same row,
 * so the caller decides whether that row is new or already loaded. setPropClientMaster builds a
 * fresh property object from a row. Neither method touches nClientId or dInsertDate, so a row's
 * key and insert date never pass through this class.
 */
using DbLayer;

namespace BLayer
{
    /// <summary>Copies a client's values between the page's property class and its table row.</summary>
    public class clsPropertiesFunction
    {
        /// <summary>
        /// Overwrites the listed fields of tbl with the values in CPCM and returns tbl itself, not
        /// a copy. A null CPCM or tbl throws on the first assignment. nClientId is never set here:
        /// an existing row keeps its key, and a new row gets its key from the database on insert
        /// (IsDbGenerated on tblClientMaster).
        /// </summary>
        public tblClientMaster getPropClientMaster(clsCPfrmClientMaster CPCM, tblClientMaster tbl)
        {
            tbl.uCompID = CPCM.uCompID;
            tbl.sClientCode = CPCM.sClientCode;
            tbl.sCIN = CPCM.sCIN;
            tbl.sCompanyName = CPCM.sCompanyName;
            tbl.sAddress1 = CPCM.sAddress1;
            tbl.sAddress2 = CPCM.sAddress2;
            tbl.nCountryId = CPCM.nCountryId;
            tbl.nStateId = CPCM.nStateId;
            tbl.sCityName = CPCM.sCityName;
            tbl.nDistrictId = CPCM.nDistrictId;
            tbl.sPinCode = CPCM.sPinCode;
            tbl.sEmailId = CPCM.sEmailId;
            tbl.sPermanentAccountNo = CPCM.sPermanentAccountNo;
            tbl.nTaxonomyId = CPCM.nTaxonomyId;
            tbl.nCompanyType = CPCM.nCompanyType;
            tbl.nStatus = CPCM.nStatus;
            tbl.nTypeofCompany = CPCM.nTypeofCompany;
            tbl.nHavingShareCapital = CPCM.nHavingShareCapital;
            tbl.nClassofCompany = CPCM.nClassofCompany;
            tbl.dDateofIncorporation = CPCM.dDateofIncorporation;
            return tbl;
        }

        /// <summary>The values of a client row; null for no row.</summary>
        public clsCPfrmClientMaster setPropClientMaster(tblClientMaster tbl)
        {
            if (tbl == null)
            {
                return null;
            }
            clsCPfrmClientMaster CPCM = new clsCPfrmClientMaster();
            // These are the same twenty fields that getPropClientMaster writes, so these values
            // survive a read through this method and a write back through that one. nClientId is
            // not carried into the property object.
            CPCM.uCompID = tbl.uCompID;
            CPCM.sClientCode = tbl.sClientCode;
            CPCM.sCIN = tbl.sCIN;
            CPCM.sCompanyName = tbl.sCompanyName;
            CPCM.sAddress1 = tbl.sAddress1;
            CPCM.sAddress2 = tbl.sAddress2;
            CPCM.nCountryId = tbl.nCountryId;
            CPCM.nStateId = tbl.nStateId;
            CPCM.sCityName = tbl.sCityName;
            CPCM.nDistrictId = tbl.nDistrictId;
            CPCM.sPinCode = tbl.sPinCode;
            CPCM.sEmailId = tbl.sEmailId;
            CPCM.sPermanentAccountNo = tbl.sPermanentAccountNo;
            CPCM.nTaxonomyId = tbl.nTaxonomyId;
            CPCM.nCompanyType = tbl.nCompanyType;
            CPCM.nStatus = tbl.nStatus;
            CPCM.nTypeofCompany = tbl.nTypeofCompany;
            CPCM.nHavingShareCapital = tbl.nHavingShareCapital;
            CPCM.nClassofCompany = tbl.nClassofCompany;
            CPCM.dDateofIncorporation = tbl.dDateofIncorporation;
            return CPCM;
        }
    }
}

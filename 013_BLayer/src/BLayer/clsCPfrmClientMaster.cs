/*
 * Property bag holding one client company's register values, with no behaviour, so callers fill
 * and read every property themselves.
 */
using System;

namespace BLayer
{
    /// <summary>The values of a client company of the firm (tblClientMaster).</summary>
    public class clsCPfrmClientMaster
    {
        /// <summary>
        /// Guid of the firm that owns the client, the same kind of key the session's CompID holds.
        /// </summary>
        public Guid uCompID { get; set; }
        public string sClientCode { get; set; }
        public string sCIN { get; set; }
        public string sCompanyName { get; set; }
        public string sAddress1 { get; set; }
        public string sAddress2 { get; set; }
        public int nCountryId { get; set; }
        public int nStateId { get; set; }
        public string sCityName { get; set; }
        public int nDistrictId { get; set; }
        public string sPinCode { get; set; }
        public string sEmailId { get; set; }
        public string sPermanentAccountNo { get; set; }
        public int nTaxonomyId { get; set; }
        public int nCompanyType { get; set; }
        public int nStatus { get; set; }
        public int nTypeofCompany { get; set; }
        public int nHavingShareCapital { get; set; }
        public int nClassofCompany { get; set; }
        /// <summary>
        /// An unset value stays DateTime.MinValue, which the client import treats as having no
        /// date.
        /// </summary>
        public DateTime dDateofIncorporation { get; set; }
    }
}

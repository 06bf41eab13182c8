/*
 * Maps a client row whose only key is nClientId, which the database generates. All other fields
 * except dInsertDate are the twenty that clsPropertiesFunction copies. Country, state, district,
 * taxonomy and the company type codes are stored as plain ints, with no mapped relation.
 */
using System;
using System.Data.Linq.Mapping;

namespace DbLayer
{
    /// <summary>A client company of the firm; nStatus 0 marks it deleted.</summary>
    [Table(Name = "dbo.tblClientMaster")]
    public partial class tblClientMaster
    {
        /// <summary>
        /// Generated on insert. clsPropertiesFunction never copies this field, so code that needs
        /// the key must read it from the row.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int nClientId { get; set; }

        [Column]
        public Guid uCompID { get; set; }

        [Column]
        public string sClientCode { get; set; }

        [Column]
        public string sCIN { get; set; }

        [Column]
        public string sCompanyName { get; set; }

        [Column]
        public string sAddress1 { get; set; }

        [Column]
        public string sAddress2 { get; set; }

        [Column]
        public int nCountryId { get; set; }

        [Column]
        public int nStateId { get; set; }

        [Column]
        public string sCityName { get; set; }

        [Column]
        public int nDistrictId { get; set; }

        [Column]
        public string sPinCode { get; set; }

        [Column]
        public string sEmailId { get; set; }

        [Column]
        public string sPermanentAccountNo { get; set; }

        [Column]
        public int nTaxonomyId { get; set; }

        [Column]
        public int nCompanyType { get; set; }

        [Column]
        public int nStatus { get; set; }

        [Column]
        public int nTypeofCompany { get; set; }

        [Column]
        public int nHavingShareCapital { get; set; }

        [Column]
        public int nClassofCompany { get; set; }

        [Column]
        public DateTime dDateofIncorporation { get; set; }

        /// <summary>
        /// Nullable and not copied by clsPropertiesFunction, so only code that sets it directly
        /// ever writes it.
        /// </summary>
        [Column]
        public DateTime? dInsertDate { get; set; }
    }
}

/*
 * Maps the view's client columns. With no primary key, rows are read-only through LINQ to SQL, and
 * nothing is marked as database-generated.
 */
using System;
using System.Data.Linq.Mapping;

namespace DbLayer
{
    /// <summary>The clients of the firm as the lists show them (view vwClientMaster).</summary>
    [Table(Name = "dbo.vwClientMaster")]
    public partial class vwClientMaster
    {
        /// <summary>
        /// An ordinary column here, not a key, so LINQ to SQL does no identity tracking on these
        /// rows.
        /// </summary>
        [Column]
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
        public int nCompanyType { get; set; }

        [Column]
        public int nStatus { get; set; }
    }
}

/*
 * Maps one transaction line of a related party: its description and decimal amount, with the
 * company and client ids repeated on the line itself.
 */
using System;
using System.Data.Linq.Mapping;

namespace DbLayer
{
    /// <summary>One amount and nature of transaction of a related party (nMasterId).</summary>
    [Table(Name = "dbo.tblMCA401000_Detailsofamountandnatureofrelatedpartytransactions")]
    public partial class tblMCA401000_Detailsofamountandnatureofrelatedpartytransaction
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int nId { get; set; }

        /// <summary>
        /// A plain int with no association mapped, so the parent row is found by matching ids in
        /// queries.
        /// </summary>
        [Column]
        public int nMasterId { get; set; }

        [Column]
        public Guid uCompID { get; set; }

        [Column]
        public int nClientId { get; set; }

        [Column]
        public string DescriptionOfRelatedPartyTransaction { get; set; }

        [Column]
        public decimal AmountOfRelatedPartyTransaction { get; set; }
    }
}

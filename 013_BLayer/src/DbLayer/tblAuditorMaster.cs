/*
 * Maps an auditor row keyed by a database-generated nId and tied to a company by the Guid uCompID.
 */
using System;
using System.Data.Linq.Mapping;

namespace DbLayer
{
    /// <summary>An auditor of the firm's clients.</summary>
    [Table(Name = "dbo.tblAuditorMaster")]
    public partial class tblAuditorMaster
    {
        /// <summary>
        /// The database assigns nId on insert, and SubmitChanges reads it back into the object.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int nId { get; set; }

        [Column]
        public Guid uCompID { get; set; }

        [Column]
        public string MembershipNo { get; set; }

        [Column]
        public string AuditorName { get; set; }

        [Column]
        public string NameOfAuditFirm { get; set; }

        [Column]
        public string PAN { get; set; }

        [Column]
        public string AddressAuditor { get; set; }
    }
}

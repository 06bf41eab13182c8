/*
 * Maps one director row per company, client and financial year, holding the DIN, name parts, birth
 * date, designation and qualification.
 */
using System;
using System.Data.Linq.Mapping;

namespace DbLayer
{
    /// <summary>A director of a client company in one financial year.</summary>
    [Table(Name = "dbo.tblDirectorMaster")]
    public partial class tblDirectorMaster
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int nId { get; set; }

        [Column]
        public Guid uCompID { get; set; }

        /// <summary>
        /// Refers to a client by value only. No association is mapped, so any join has to be
        /// written in the query.
        /// </summary>
        [Column]
        public int nClientId { get; set; }

        [Column]
        public int nUserId { get; set; }

        [Column]
        public string sFinYear { get; set; }

        [Column]
        public string DIN { get; set; }

        [Column]
        public string DirectorFirstName { get; set; }

        [Column]
        public string DirectorMiddleName { get; set; }

        [Column]
        public string DirectorLastName { get; set; }

        /// <summary>
        /// DOB is nullable, so a director can be saved without a birth date. The int and Guid
        /// fields, by contrast, always hold a value.
        /// </summary>
        [Column]
        public DateTime? DOB { get; set; }

        [Column]
        public string Designation { get; set; }

        [Column]
        public string Qualification { get; set; }
    }
}

using System;
using System.Data.Linq.Mapping;

namespace DbLayer
{
    /// <summary>What a login last worked on: client, financial year and report type.</summary>
    [Table(Name = "dbo.tblLastInformation")]
    public partial class tblLastInformation
    {
        [Column(IsPrimaryKey = true)]
        public int nLoginId { get; set; }

        [Column]
        public int? nLastClientId { get; set; }

        [Column]
        public string sFInYear { get; set; }

        [Column]
        public int? nIsConsolidate { get; set; }

        [Column]
        public DateTime dLastChangeDate { get; set; }
    }
}

using System.Data.Linq.Mapping;

namespace DbLayer
{
    /// <summary>A detail row of a client (nPId), carrying its CIN and name.</summary>
    [Table(Name = "dbo.tblClientDetail")]
    public partial class tblClientDetail
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int nId { get; set; }

        [Column]
        public int nPId { get; set; }

        [Column]
        public string sCinNumber { get; set; }

        [Column]
        public string sCompName { get; set; }
    }
}

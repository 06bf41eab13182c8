using System.Data.Linq.Mapping;

namespace DbLayer
{
    /// <summary>The one row that holds the database's program version.</summary>
    [Table(Name = "dbo.tblVersion")]
    public partial class tblVersion
    {
        [Column(IsPrimaryKey = true, CanBeNull = false)]
        public string Version { get; set; }

        [Column]
        public int? Flag { get; set; }
    }
}

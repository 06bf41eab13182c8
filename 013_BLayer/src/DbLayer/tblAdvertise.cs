/*
 * Maps one advertisement row: a database-generated id, the owning company's id stored as text, and
 * the image's file name and description.
 */
using System.Data.Linq.Mapping;

namespace DbLayer
{
    /// <summary>An advertisement image of a company.</summary>
    [Table(Name = "dbo.tblAdvertise")]
    public partial class tblAdvertise
    {
        /// <summary>
        /// The database fills this id on insert; leave it 0 on new rows.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int nAdvertiseId { get; set; }

        [Column]
        public string sCompanyId { get; set; }

        [Column]
        public string sImageName { get; set; }

        [Column]
        public string sImageDes { get; set; }
    }
}

using System.Data.Linq.Mapping;

namespace DbLayer
{
    /// <summary>An administration menu row given to an admin user.</summary>
    [Table(Name = "dbo.tblAdminMenuClient")]
    public partial class tblAdminMenuClient
    {
        [Column(IsPrimaryKey = true)]
        public int nUserID { get; set; }

        [Column(IsPrimaryKey = true)]
        public int nMenuId { get; set; }
    }
}

using System.Data.Linq.Mapping;

namespace DbLayer
{
    /// <summary>An admin menu a user of the administration may open.</summary>
    [Table(Name = "dbo.tblAdminMenuClient")]
    public partial class tblAdminMenuClient
    {
        [Column(IsPrimaryKey = true)]
        public int nMenuId { get; set; }

        [Column(IsPrimaryKey = true)]
        public int nUserID { get; set; }
    }
}

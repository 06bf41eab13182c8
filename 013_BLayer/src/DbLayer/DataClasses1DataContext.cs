/*
 * Gives LINQ to SQL access to eleven tables and views, each exposed as a Table<T> property that
 * the context fills through GetTable. The column mapping is read from the [Table] and [Column]
 * attributes on the row classes. Each new context builds its connection from the site
 * configuration and tracks the rows it loads until SubmitChanges.
 */
using System.Configuration;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace DbLayer
{
    /// <summary>
    /// The LINQ to SQL context of the program's database; its connection string is the site's
    /// "exbaceConnectionString".
    /// </summary>
    [Database(Name = "exbace")]
    public partial class DataClasses1DataContext : DataContext
    {
        /// <summary>
        /// A single static attribute mapping source is shared by every context instance, so the
        /// attribute model is built once rather than once per context.
        /// </summary>
        private static MappingSource mappingSource = new AttributeMappingSource();

        /// <summary>
        /// The connection string is looked up on every construction. If the
        /// "exbaceConnectionString" entry is missing, the lookup returns null and .ConnectionString
        /// throws.
        /// </summary>
        public DataClasses1DataContext()
            : base(ConfigurationManager.ConnectionStrings["exbaceConnectionString"].ConnectionString, mappingSource)
        {
        }

        public Table<tblVersion> tblVersions
        {
            get { return GetTable<tblVersion>(); }
        }

        public Table<tblLastInformation> tblLastInformations
        {
            get { return GetTable<tblLastInformation>(); }
        }

        public Table<tblClientMaster> tblClientMasters
        {
            get { return GetTable<tblClientMaster>(); }
        }

        public Table<tblClientDetail> tblClientDetails
        {
            get { return GetTable<tblClientDetail>(); }
        }

        /// <summary>
        /// The view is mapped like a table. vwClientMaster declares no primary key, so its rows can
        /// be queried but not updated through this context.
        /// </summary>
        public Table<vwClientMaster> vwClientMasters
        {
            get { return GetTable<vwClientMaster>(); }
        }

        public Table<tblDirectorMaster> tblDirectorMasters
        {
            get { return GetTable<tblDirectorMaster>(); }
        }

        public Table<tblAuditorMaster> tblAuditorMasters
        {
            get { return GetTable<tblAuditorMaster>(); }
        }

        public Table<tblAdvertise> tblAdvertises
        {
            get { return GetTable<tblAdvertise>(); }
        }

        public Table<tblAdminMenuClient> tblAdminMenuClients
        {
            get { return GetTable<tblAdminMenuClient>(); }
        }

        public Table<tblMCA401000_DetailsOfRelatedPartyTransaction> tblMCA401000_DetailsOfRelatedPartyTransactions
        {
            get { return GetTable<tblMCA401000_DetailsOfRelatedPartyTransaction>(); }
        }

        public Table<tblMCA401000_Detailsofamountandnatureofrelatedpartytransaction> tblMCA401000_Detailsofamountandnatureofrelatedpartytransactions
        {
            get { return GetTable<tblMCA401000_Detailsofamountandnatureofrelatedpartytransaction>(); }
        }
    }
}

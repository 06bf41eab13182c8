// Stand-in for the Microsoft.ApplicationBlocks.Data library: SqlHelper.ExecuteDataset runs a
// command text or stored procedure on a new connection and returns the filled DataSet.
using System.Data;
using System.Data.SqlClient;

namespace Microsoft.ApplicationBlocks.Data
{
    public static class SqlHelper
    {
        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText)
        {
            return ExecuteDataset(connectionString, commandType, commandText, null);
        }

        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText,
            params SqlParameter[] commandParameters)
        {
            using (var connection = new SqlConnection(connectionString))
            using (var command = new SqlCommand(commandText, connection) { CommandType = commandType })
            {
                // Parameters with a null Value are added unchanged here; the library first sets
                // such input parameters to DBNull.Value.
                if (commandParameters != null)
                    foreach (var p in commandParameters)
                        if (p != null) command.Parameters.Add(p);
                var ds = new DataSet();
                connection.Open();
                using (var adapter = new SqlDataAdapter(command)) adapter.Fill(ds);
                command.Parameters.Clear();
                return ds;
            }
        }
    }
}

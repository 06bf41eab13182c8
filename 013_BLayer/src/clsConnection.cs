/*
 * Keeps one SqlConnection in Conn and opens it on demand; callers use Conn after calling
 * OpenConnection.
 */
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

/// <summary>An open connection to the program's database.</summary>
public class clsConnection
{
    public SqlConnection Conn { get; set; }

    public void OpenConnection()
    {
        if (Conn == null)
        {
            Conn = new SqlConnection(ConfigurationManager.ConnectionStrings["exbaceConnectionString"].ConnectionString);
        }
        // An already open connection is left alone, so calling twice opens it once.
        if (Conn.State != ConnectionState.Open)
        {
            Conn.Open();
        }
    }
}

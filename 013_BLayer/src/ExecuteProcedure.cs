using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

/// <summary>Runs stored procedures with ADO.NET parameters.</summary>
public static class ExecuteProcedure
{
    /// <summary>Runs the procedure; true when its output parameter at index nOutput came back with a value.</summary>
    public static bool ExecuteNonQueryProcedure(string sProcedure, SqlParameter[] arrPara, int nOutput)
    {
        using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["exbaceConnectionString"].ConnectionString))
        {
            SqlCommand cmd = new SqlCommand(sProcedure, con);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddRange(arrPara);
            con.Open();
            cmd.ExecuteNonQuery();
            return arrPara[nOutput].Value != null && arrPara[nOutput].Value != DBNull.Value;
        }
    }
}

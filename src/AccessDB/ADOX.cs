/*
 * Runs SQL on a connection from the ConnectionString app setting, returning the open reader.
 */
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace AccessDB
{
	public class ADOX
	{
		public static SqlDataReader ReturnReader(string sql)
		{
			SqlConnection conn = new SqlConnection(ConfigurationSettings.AppSettings["ConnectionString"]);
			conn.Open();
			// Closing the reader closes the connection, so callers must close the reader.
			return new SqlCommand(sql, conn).ExecuteReader(CommandBehavior.CloseConnection);
		}
	}
}

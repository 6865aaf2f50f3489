/*
 * Direct MySQL access in which every call opens its own connection from the RENRILIACargo
 * connection string and disposes it when done. Values bind as positional parameters; reads call a
 * stored procedure and writes run inside a committed transaction.
 */
using System.Configuration;
using System.Data;
using MySqlConnector;

namespace RENRILIA.Base.WinMain
{
	/// <summary>
	/// 数据层：直接访问 MariaDB，连接串 RENRILIACargo.
	/// </summary>
	public class WebServicesLayer
	{
		/// <summary>
		/// 调用存储过程 "Db..Proc"，条件作为参数.
		/// </summary>
		public static DataSet GetDataSetBySPCondition(string condition, string sp)
		{
			DataSet ds = new DataSet();
			using (MySqlConnection conn = Open())
			{
				// "RENRILIACargo..GetFPublicJobList" becomes CALL
				// RENRILIACargo.GetFPublicJobList(@p0), with the whole condition passed as one
				// string parameter.
				new MySqlDataAdapter(Command(conn, "CALL " + sp.Replace("..", ".") + "(@p0)", condition)).Fill(ds);
			}
			return ds;
		}

		public static void ReportException(string text)
		{
			ExecuteNonQuery("INSERT INTO ExceptionLog (text) VALUES (@p0)", text);
		}

		/// <summary>
		/// 在一个事务中执行语句，参数依次为 @p0、@p1…，返回影响的行数.
		/// </summary>
		public static int ExecuteNonQuery(string sql, params object[] values)
		{
			using (MySqlConnection conn = Open())
			using (MySqlTransaction tran = conn.BeginTransaction())
			{
				MySqlCommand cmd = Command(conn, sql, values);
				cmd.Transaction = tran;
				int count = cmd.ExecuteNonQuery();
				// Reached only if execution succeeds; after an exception the transaction is
				// disposed without a commit and rolls back, so SQL with several statements applies
				// all of them or none.
				tran.Commit();
				return count;
			}
		}

		private static MySqlConnection Open()
		{
			MySqlConnection conn = new MySqlConnection(ConfigurationManager.ConnectionStrings["RENRILIACargo"].ConnectionString);
			conn.Open();
			return conn;
		}

		private static MySqlCommand Command(MySqlConnection conn, string sql, params object[] values)
		{
			MySqlCommand cmd = new MySqlCommand(sql, conn);
			// Values bind by position, the first to @p0 and the second to @p1; passing no values
			// adds no parameters.
			for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
			return cmd;
		}
	}
}

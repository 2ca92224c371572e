/*
 * Runs SQL Server commands, each call on a fresh connection built from the "quadeVia" connection
 * string. The shorter overloads fill in CommandType.StoredProcedure, the 30-second default timeout
 * or a null parameter array, then call the fullest overload, which builds its command through
 * CreateCommand. ExecuteNonQuery and ExecuteScalar close their connection before returning.
 * ExecuteReader leaves the connection open for the reader, and closing the reader closes it.
 */
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace QuanoMex.quadeVia.DataAccess.SqlServer
{
	/// <summary>
	/// SQL Server 数据库操作帮助类。连接字符串为站点 web.config 中名为 quadeVia 的 connectionStrings 项；
	/// 参数数组为null时没有参数；返回的 SqlDataReader 关闭时同时关闭它的连接。
	/// </summary>
	static class SqlHelper
	{
		/// <summary>
		/// SqlCommand 默认的超时秒数
		/// </summary>
		private const int DefaultTimeout = 30;

		/// <summary>
		/// 数据库连接字符串
		/// </summary>
		internal static string ConnectionString
		{
			// Looked up again on every access; SqlQuery also reads it each time it opens a
			// connection.
			get { return ConfigurationManager.ConnectionStrings["quadeVia"].ConnectionString; }
		}

		/// <summary>
		/// 执行没有参数的存储过程，返回 SqlDataReader
		/// </summary>
		/// <param name="procedure">存储过程名</param>
		/// <returns></returns>
		public static SqlDataReader ExecuteReader(string procedure)
		{
			// A null parameter array means CreateCommand adds no parameters.
			return ExecuteReader(CommandType.StoredProcedure, procedure, null);
		}

		/// <summary>
		/// 执行命令，返回 SqlDataReader
		/// </summary>
		/// <returns></returns>
		public static SqlDataReader ExecuteReader(CommandType commandType, string commandText, params SqlParameter[] parameters)
		{
			return ExecuteReader(commandType, commandText, DefaultTimeout, parameters);
		}

		/// <summary>
		/// 执行命令，返回 SqlDataReader
		/// </summary>
		/// <param name="timeout">超时秒数</param>
		/// <returns></returns>
		public static SqlDataReader ExecuteReader(CommandType commandType, string commandText, int timeout, params SqlParameter[] parameters)
		{
			// The connection is not in a using block because the returned reader owns it. The
			// catch closes it only when building, opening or executing fails, then rethrows the
			// same exception.
			SqlConnection connection = new SqlConnection(ConnectionString);
			try
			{
				SqlCommand command = CreateCommand(connection, commandType, commandText, timeout, parameters);
				connection.Open();
				// CloseConnection ties the connection's lifetime to the reader.
				return command.ExecuteReader(CommandBehavior.CloseConnection);
			}
			catch
			{
				connection.Close();
				throw;
			}
		}

		/// <summary>
		/// 执行命令，返回受影响的行数
		/// </summary>
		/// <returns></returns>
		public static int ExecuteNonQuery(CommandType commandType, string commandText, params SqlParameter[] parameters)
		{
			return ExecuteNonQuery(commandType, commandText, DefaultTimeout, parameters);
		}

		/// <summary>
		/// 执行命令，返回受影响的行数
		/// </summary>
		/// <param name="timeout">超时秒数</param>
		/// <returns></returns>
		public static int ExecuteNonQuery(CommandType commandType, string commandText, int timeout, params SqlParameter[] parameters)
		{
			using (SqlConnection connection = new SqlConnection(ConnectionString))
			{
				SqlCommand command = CreateCommand(connection, commandType, commandText, timeout, parameters);
				connection.Open();
				return command.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// 执行命令，返回第一行第一列的值
		/// </summary>
		/// <returns></returns>
		public static object ExecuteScalar(CommandType commandType, string commandText, params SqlParameter[] parameters)
		{
			using (SqlConnection connection = new SqlConnection(ConnectionString))
			{
				SqlCommand command = CreateCommand(connection, commandType, commandText, DefaultTimeout, parameters);
				connection.Open();
				return command.ExecuteScalar();
			}
		}

		private static SqlCommand CreateCommand(SqlConnection connection, CommandType commandType, string commandText, int timeout, SqlParameter[] parameters)
		{
			SqlCommand command = new SqlCommand(commandText, connection);
			command.CommandType = commandType;
			command.CommandTimeout = timeout;
			// A null array is skipped; an empty one adds nothing.
			if (parameters != null)
				command.Parameters.AddRange(parameters);
			return command;
		}
	}
}

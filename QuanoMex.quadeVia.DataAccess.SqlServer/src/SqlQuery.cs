/*
 * Collects a command text and typed parameters, then on execution expands IN-list placeholders,
 * opens its own connection and runs the command. Callers may set CommandText and add parameters in
 * either order, then call one execute method and dispose the query. A reader from ExecuteReader
 * closes the connection when it is closed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace QuanoMex.quadeVia.DataAccess.SqlServer
{
	/// <summary>
	/// 一次参数化的 SQL 查询：命令文本、参数和执行，连接在执行时打开，Dispose 时关闭
	/// </summary>
	class SqlQuery : IDisposable
	{
		private SqlCommand m_command = new SqlCommand();
		private SqlConnection m_connection;
		/// <summary>
		/// Maps each IN placeholder name to the text that replaces it at execution: the
		/// comma-separated generated parameter names, or NULL.
		/// </summary>
		private Dictionary<string, string> m_inParameters = new Dictionary<string, string>();

		/// <summary>
		/// 命令文本，默认为 SQL 语句
		/// </summary>
		public string CommandText { get; set; }

		/// <summary>
		/// 命令类型
		/// </summary>
		public CommandType CommandType
		{
			get { return m_command.CommandType; }
			set { m_command.CommandType = value; }
		}

		/// <summary>
		/// 添加参数，值为null时为数据库的NULL
		/// </summary>
		public void CreateParameter<T>(string name, T value, SqlDbType type)
		{
			// Boxing makes a value type non-null, so only a null reference or an empty Nullable
			// becomes DBNull.
			m_command.Parameters.Add(name, type).Value = (object)value ?? DBNull.Value;
		}

		/// <summary>
		/// 添加指定长度的参数，值为null时为数据库的NULL
		/// </summary>
		public void CreateParameter<T>(string name, T value, SqlDbType type, int size)
		{
			m_command.Parameters.Add(name, type, size).Value = (object)value ?? DBNull.Value;
		}

		/// <summary>
		/// 添加 IN(...) 中的参数：执行时命令文本中的name换成每个值一个的参数（name_In0,name_In1...），没有值时换成NULL
		/// </summary>
		public void CreateInParameter<T>(string name, IEnumerable<T> values)
		{
			List<string> names = new List<string>();
			foreach (T value in values)
			{
				// Example: name @PostIDs with values 7 and 9 adds @PostIDs_In0 and @PostIDs_In1
				// and records "@PostIDs_In0,@PostIDs_In1". An empty sequence records NULL, so IN
				// (@PostIDs) becomes IN (NULL).
				string parameterName = name + "_In" + names.Count;
				m_command.Parameters.AddWithValue(parameterName, value);
				names.Add(parameterName);
			}
			m_inParameters[name] = names.Count == 0 ? "NULL" : string.Join(",", names);
		}

		/// <summary>
		/// 执行命令，返回受影响的行数
		/// </summary>
		public int ExecuteNonQuery()
		{
			Open();
			return m_command.ExecuteNonQuery();
		}

		/// <summary>
		/// 执行命令，返回的读取器关闭时同时关闭连接
		/// </summary>
		public XSqlDataReader ExecuteReader()
		{
			Open();
			return new XSqlDataReader(m_command.ExecuteReader(CommandBehavior.CloseConnection));
		}

		private void Open()
		{
			string commandText = CommandText;
			foreach (KeyValuePair<string, string> pair in m_inParameters)
				commandText = Regex.Replace(commandText, Regex.Escape(pair.Key) + @"\b", pair.Value);

			m_command.CommandText = commandText;
			// Each execution opens a new connection.
			m_connection = new SqlConnection(SqlHelper.ConnectionString);
			m_command.Connection = m_connection;
			m_connection.Open();
		}

		public void Dispose()
		{
			// Disposing the connection here covers ExecuteNonQuery, where no reader closes it.
			m_command.Dispose();
			if (m_connection != null)
				m_connection.Dispose();
		}
	}
}

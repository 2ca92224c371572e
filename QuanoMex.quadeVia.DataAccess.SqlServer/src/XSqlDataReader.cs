/*
 * Lets a SqlDataReader be used through IDataReader. Each indexer, property and method forwards
 * unchanged to the single wrapped reader, adding no behaviour of its own. Callers such as
 * UserDao.GetUser hold it in a using block, so disposing the wrapper releases the underlying
 * SqlDataReader. DataReaderWrap reaches Read and the name indexer through the interface, which
 * ties the SQL Server layer to the provider-neutral reading code.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace QuanoMex.quadeVia.DataAccess.SqlServer
{
	/// <summary>
	/// SqlQuery 返回的读取器：每个成员都交给其中的 SqlDataReader
	/// </summary>
	class XSqlDataReader : IDataReader
	{
		/// <summary>
		/// The only state. It is set once in the constructor and never replaced.
		/// </summary>
		private SqlDataReader m_reader;

		/// <summary>
		/// There is no null check here. A null reader makes every member throw
		/// NullReferenceException when it is first used.
		/// </summary>
		public XSqlDataReader(SqlDataReader reader)
		{
			m_reader = reader;
		}

		public object this[int i]
		{
			get { return m_reader[i]; }
		}

		/// <summary>
		/// Looks a column up by name. DataReaderWrap.Get relies on this for all its reads.
		/// </summary>
		public object this[string name]
		{
			get { return m_reader[name]; }
		}

		public int Depth
		{
			get { return m_reader.Depth; }
		}

		public bool IsClosed
		{
			get { return m_reader.IsClosed; }
		}

		public int RecordsAffected
		{
			get { return m_reader.RecordsAffected; }
		}

		public int FieldCount
		{
			get { return m_reader.FieldCount; }
		}

		public void Close()
		{
			m_reader.Close();
		}

		/// <summary>
		/// Forwarding Dispose is what lets a using block over the wrapper close the underlying
		/// SqlDataReader.
		/// </summary>
		public void Dispose()
		{
			m_reader.Dispose();
		}

		public DataTable GetSchemaTable()
		{
			return m_reader.GetSchemaTable();
		}

		public bool NextResult()
		{
			return m_reader.NextResult();
		}

		/// <summary>
		/// Advances to the next row and returns false past the last one. DataReaderWrap.Next calls
		/// it on each access.
		/// </summary>
		public bool Read()
		{
			return m_reader.Read();
		}

		public bool GetBoolean(int i)
		{
			return m_reader.GetBoolean(i);
		}

		public byte GetByte(int i)
		{
			return m_reader.GetByte(i);
		}

		public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
		{
			return m_reader.GetBytes(i, fieldOffset, buffer, bufferoffset, length);
		}

		public char GetChar(int i)
		{
			return m_reader.GetChar(i);
		}

		public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
		{
			return m_reader.GetChars(i, fieldoffset, buffer, bufferoffset, length);
		}

		public IDataReader GetData(int i)
		{
			return m_reader.GetData(i);
		}

		public string GetDataTypeName(int i)
		{
			return m_reader.GetDataTypeName(i);
		}

		public DateTime GetDateTime(int i)
		{
			return m_reader.GetDateTime(i);
		}

		public decimal GetDecimal(int i)
		{
			return m_reader.GetDecimal(i);
		}

		public double GetDouble(int i)
		{
			return m_reader.GetDouble(i);
		}

		public Type GetFieldType(int i)
		{
			return m_reader.GetFieldType(i);
		}

		public float GetFloat(int i)
		{
			return m_reader.GetFloat(i);
		}

		public Guid GetGuid(int i)
		{
			return m_reader.GetGuid(i);
		}

		public short GetInt16(int i)
		{
			return m_reader.GetInt16(i);
		}

		public int GetInt32(int i)
		{
			return m_reader.GetInt32(i);
		}

		public long GetInt64(int i)
		{
			return m_reader.GetInt64(i);
		}

		public string GetName(int i)
		{
			return m_reader.GetName(i);
		}

		public int GetOrdinal(string name)
		{
			return m_reader.GetOrdinal(name);
		}

		public string GetString(int i)
		{
			return m_reader.GetString(i);
		}

		public object GetValue(int i)
		{
			return m_reader.GetValue(i);
		}

		/// <summary>
		/// Fills the array up to its length and returns the number of values copied.
		/// </summary>
		public int GetValues(object[] values)
		{
			return m_reader.GetValues(values);
		}

		public bool IsDBNull(int i)
		{
			return m_reader.IsDBNull(i);
		}
	}
}

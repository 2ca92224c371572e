/*
 * Reads typed column values by name from an IDataReader, turning DBNull, enum and numeric
 * conversions into one call.
 */
using System;
using System.Data;

namespace QuanoMex.quadeVia.DataAccess
{
    /// <summary>
    /// 按列名读取IDataReader当前行的值
    /// </summary>
    public class DataReaderWrap
    {
        private IDataReader m_reader;

        public DataReaderWrap(IDataReader reader)
        {
            m_reader = reader;
        }

        /// <summary>
        /// 读取下一行，没有更多行时为false
        /// </summary>
        public bool Next
        {
            // Each access advances the reader, so reading this property twice skips a row.
            get { return m_reader.Read(); }
        }

        /// <summary>
        /// 读取当前行指定列的值：DBNull得到default(T)，枚举由存储的数字得到，其它值转换为T
        /// </summary>
        public T Get<T>(string column)
        {
            object value = m_reader[column];
            // A NULL column gives null for reference types and 0 or false for value types.
            if (value == DBNull.Value)
                return default(T);
            // The stored number maps directly to an enum member. For example, 2 becomes the member
            // whose value is 2, even if no member has that value.
            if (typeof(T).IsEnum)
                return (T)Enum.ToObject(typeof(T), value);
            // Convert.ChangeType converts between types, for example a decimal 3.0 to int 3, and
            // throws when no conversion exists.
            return (T)Convert.ChangeType(value, typeof(T));
        }
    }
}

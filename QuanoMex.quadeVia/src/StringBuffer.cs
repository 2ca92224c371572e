/*
 * Appends text to an internal StringBuilder through the + operator.
 */
using System.Text;

namespace QuanoMex.quadeVia
{
    /// <summary>
    /// 用“+=”追加内容的字符串缓冲区
    /// </summary>
    public class StringBuffer
    {
        private StringBuilder m_builder = new StringBuilder();

        /// <summary>
        /// 把文字追加到缓冲区，返回的是同一个缓冲区
        /// </summary>
        public static StringBuffer operator +(StringBuffer buffer, string text)
        {
            // The left operand is changed in place, so x = buf + "a" also appends to buf, and x is
            // the same object as buf.
            buffer.m_builder.Append(text);
            return buffer;
        }

        public override string ToString()
        {
            return m_builder.ToString();
        }
    }
}

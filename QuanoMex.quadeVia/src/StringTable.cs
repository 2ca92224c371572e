/*
 * Stores string pairs with case-insensitive keys. ToString writes them as URL-encoded key=value
 * text joined by '&', and Parse reads that text back into a table.
 */
using System.Collections.Generic;
using System.Text;
using System.Web;

namespace QuanoMex.quadeVia
{
    /// <summary>
    /// 不区分键大小写的字符串表，可保存为“key=value&amp;key=value”格式的字符串
    /// </summary>
    public class StringTable : Dictionary<string, string>
    {
        public StringTable()
            : base(new DictionaryIgnoreCase())
        {
        }

        /// <summary>
        /// 从ToString()生成的字符串读出字符串表，空字符串得到空表
        /// </summary>
        public static StringTable Parse(string text)
        {
            StringTable table = new StringTable();
            if (string.IsNullOrEmpty(text))
                return table;

            // Each pair is split at its first '=', so "a=b=c" gives key a and value b=c. A
            // repeated key, or one differing only in case, keeps the last value.
            foreach (string pair in text.Split('&'))
            {
                int index = pair.IndexOf('=');
                table[HttpUtility.UrlDecode(pair.Substring(0, index))] = HttpUtility.UrlDecode(pair.Substring(index + 1));
            }
            return table;
        }

        /// <summary>
        /// 键和值经URL编码后以“key=value”表示，各项以“&amp;”连接
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> item in this)
            {
                if (sb.Length > 0)
                    sb.Append('&');
                // UrlEncode escapes '&' and '=' and turns spaces into '+'. For example {"a b":
                // "x&y"} is written as a+b=x%26y, and Parse decodes it back.
                sb.Append(HttpUtility.UrlEncode(item.Key));
                sb.Append('=');
                sb.Append(HttpUtility.UrlEncode(item.Value));
            }
            return sb.ToString();
        }
    }
}

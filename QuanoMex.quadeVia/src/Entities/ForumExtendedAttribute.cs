/*
 * Forum extended attributes, filled by parsing saved text into key/value pairs.
 */
using System.Collections.Generic;

namespace QuanoMex.quadeVia.Entities
{
    /// <summary>
    /// 版块的扩展属性，以StringTable的格式保存
    /// </summary>
    public class ForumExtendedAttribute : StringTable
    {
        /// <summary>
        /// 从保存的字符串读出扩展属性
        /// </summary>
        public ForumExtendedAttribute(string text)
        {
            // Each parsed pair is copied in through Add, so the object starts with exactly the
            // stored entries.
            foreach (KeyValuePair<string, string> item in StringTable.Parse(text))
                this.Add(item.Key, item.Value);
        }
    }
}

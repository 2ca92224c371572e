/*
 * Maps forum IDs to their settings, and falls back to a single default item for any forum without
 * an entry.
 */
using System.Collections.Generic;

namespace QuanoMex.quadeVia.Settings
{
    /// <summary>
    /// 以版块ID为键的版块设置，没有单独设置的版块使用默认设置
    /// </summary>
    public class ForumSettingItemCollection : Dictionary<int, ForumSettingItem>
    {
        /// <summary>
        /// The same default object is returned for every forum without an entry, so changing it
        /// changes all of them.
        /// </summary>
        private ForumSettingItem m_DefaultItem = new ForumSettingItem();

        /// <summary>
        /// 获取版块的设置
        /// </summary>
        public ForumSettingItem GetForumSettingItem(int forumID)
        {
            ForumSettingItem item;
            if (TryGetValue(forumID, out item))
                return item;
            return m_DefaultItem;
        }
    }
}

/*
 * Holds the per-forum settings collection, which is created with the object and exposed without a
 * setter.
 */
namespace QuanoMex.quadeVia.Settings
{
    /// <summary>
    /// 各版块的设置
    /// </summary>
    public class ForumSettings
    {
        private ForumSettingItemCollection m_Items = new ForumSettingItemCollection();

        /// <summary>
        /// 各版块的设置项
        /// </summary>
        public ForumSettingItemCollection Items
        {
            get { return m_Items; }
        }
    }
}

/*
 * Holds per-forum option values with their defaults: own posts can be edited with no time limit (0
 * seconds means unlimited), threads may be sold, and new threads need no approval.
 */
namespace QuanoMex.quadeVia.Settings
{
    /// <summary>
    /// 一个版块的设置
    /// </summary>
    public class ForumSettingItem
    {
        public ForumSettingItem()
        {
            UpdateOwnPostIntervals = new SettingValue<int>(0);
            EnableSellThread = new SettingValue<bool>(true);
            CreateThreadNeedApprove = new SettingValue<bool>(false);
        }

        /// <summary>
        /// 发表后可以修改自己帖子的秒数，0为不限
        /// </summary>
        public SettingValue<int> UpdateOwnPostIntervals { get; set; }

        /// <summary>
        /// 是否允许出售主题
        /// </summary>
        public SettingValue<bool> EnableSellThread { get; set; }

        /// <summary>
        /// 发表主题是否需要审核
        /// </summary>
        public SettingValue<bool> CreateThreadNeedApprove { get; set; }
    }
}

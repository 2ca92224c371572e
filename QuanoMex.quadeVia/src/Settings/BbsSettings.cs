/*
 * Sets the board-wide defaults: a thread becomes hot at 10 replies, user ID 1 is the only
 * administrator, and no keywords are banned.
 */
using System.Collections.Generic;

namespace QuanoMex.quadeVia.Settings
{
    /// <summary>
    /// 论坛设置
    /// </summary>
    public class BbsSettings
    {
        public BbsSettings()
        {
            HotThreadRequireReplies = 10;
            AdministratorIDs = new List<int>();
            // Administrator checks in ManageForumPermissionSetNode look in this list, so user 1
            // gets every management right by default.
            AdministratorIDs.Add(1);
            BannedKeywords = new List<string>();
        }

        /// <summary>
        /// 成为热帖需要的回复数
        /// </summary>
        public int HotThreadRequireReplies { get; set; }

        /// <summary>
        /// 管理员的用户ID
        /// </summary>
        public List<int> AdministratorIDs { get; set; }

        /// <summary>
        /// 禁用的关键字，显示标题时替换为“*”
        /// </summary>
        public List<string> BannedKeywords { get; set; }
    }
}

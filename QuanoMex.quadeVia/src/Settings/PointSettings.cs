/*
 * Sets the default point rules: creating a thread earns 2 points, a post earns 1, deleting posts
 * changes nothing, and balances may not go below 0.
 */
using System.Collections.Generic;
using QuanoMex.quadeVia.PointActions;

namespace QuanoMex.quadeVia.Settings
{
    /// <summary>
    /// 积分设置
    /// </summary>
    public class PointSettings
    {
        public PointSettings()
        {
            // A type not added here has no entry, and reading it through the dictionary indexer
            // throws KeyNotFoundException.
            ForumPoints = new Dictionary<ForumPointType, int>();
            ForumPoints.Add(ForumPointType.CreateThread, 2);
            ForumPoints.Add(ForumPointType.CreatePost, 1);
            ForumPoints.Add(ForumPointType.DeleteOwnPosts, 0);
            ForumPoints.Add(ForumPointType.DeleteAnyPosts, 0);
            MinPoints = 0;
        }

        /// <summary>
        /// 论坛中每种操作一次增加的积分（可为负数）
        /// </summary>
        public Dictionary<ForumPointType, int> ForumPoints { get; set; }

        /// <summary>
        /// 用户积分的最低值，扣分后不能低于此值
        /// </summary>
        public int MinPoints { get; set; }
    }
}

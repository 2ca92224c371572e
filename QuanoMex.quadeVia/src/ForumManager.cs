/*
 * Serves forum data from two cache layers: all forums sit in a static dictionary loaded lazily
 * from ForumDao, while per-forum catalogs and shielded users are grouped from ForumDao rows and
 * stored through CacheUtil. RemoveAllForumsCache clears only the static dictionary, so the next
 * GetAllForums call reloads it while the CacheUtil entries stay as they are. Forums with ID 0 or
 * below, such as the negative system forums, are skipped by the statistics and visit lists.
 */
using System.Collections.Generic;
using QuanoMex.quadeVia.Common;
using QuanoMex.quadeVia.DataAccess;
using QuanoMex.quadeVia.Entities;
using QuanoMex.quadeVia.Enums;
using QuanoMex.quadeVia.Settings;

namespace QuanoMex.quadeVia
{
    /// <summary>
    /// 论坛版块管理类，版块数据从ForumDao读取并缓存
    /// </summary>
    public class ForumManager
    {
        /// <summary>
        /// Null until first loaded and again after each reset.
        /// </summary>
        private static Dictionary<int, Forum> s_AllForums;

        private static Dictionary<int, Forum> GetAllForums()
        {
            // The local copy means a reset by another thread after the null check still returns a
            // loaded dictionary; parallel first calls may each load.
            Dictionary<int, Forum> forums = s_AllForums;
            if (forums == null)
            {
                forums = DaoBase<ForumDao>.Instance.GetAllForums();
                s_AllForums = forums;
            }
            return forums;
        }

        /// <summary>
        /// 获取版块，不存在时为null
        /// </summary>
        public static Forum GetForum(int forumID)
        {
            Forum forum;
            // An unknown ID leaves forum null, so callers must check for null.
            GetAllForums().TryGetValue(forumID, out forum);
            return forum;
        }

        /// <summary>
        /// 获取系统版块
        /// </summary>
        public static Forum GetSystemForum(SystemForum systemForum)
        {
            // The enum value is the forum ID, so UnapproveThreads looks up forum -2.
            return GetForum((int)systemForum);
        }

        /// <summary>
        /// 获取全部普通版块（ID大于0）的统计数
        /// </summary>
        public static int GetForumStat(StatType statType)
        {
            int count = 0;
            foreach (Forum forum in GetAllForums().Values)
            {
                // Forums 1 and 2 with 10 and 5 threads plus forum -2 with 3 give 15.
                if (forum.ForumID > 0)
                    count += forum.TotalThreads;
            }
            return count;
        }

        /// <summary>
        /// 获取当前用户可以浏览主题的普通版块ID；noPermissionForumIDs为不能浏览的，isAllForum为全部都可以浏览
        /// </summary>
        public static List<int> GetCanVisitThreadsForumIDs(out bool isAllForum, out List<int> noPermissionForumIDs)
        {
            int userID = UserBO.Instance.GetUserID();
            List<int> forumIDs = new List<int>();
            noPermissionForumIDs = new List<int>();

            foreach (Forum forum in GetAllForums().Values)
            {
                if (forum.ForumID <= 0)
                    continue;
                // Each positive-ID forum lands in exactly one list, tested against the current
                // user's ID.
                if (forum.Permission.Can(userID, ForumPermissionSetNode.Action.ViewThread))
                    forumIDs.Add(forum.ForumID);
                else
                    noPermissionForumIDs.Add(forum.ForumID);
            }

            // Also true when no positive-ID forum exists.
            isAllForum = noPermissionForumIDs.Count == 0;
            return forumIDs;
        }

        /// <summary>
        /// 获取版块中的主题分类，以分类ID为键
        /// </summary>
        public static Dictionary<int, ThreadCatalog> GetThreadCatalogs(int forumID)
        {
            Dictionary<int, Dictionary<int, ThreadCatalog>> catalogsInForums;
            // On a miss, catalog rows are grouped by ForumID; a repeated catalog ID in one forum
            // overwrites the earlier row.
            if (!CacheUtil.TryGetValue(BbsConst.CacheKey_ThreadCatalogsInForums, out catalogsInForums))
            {
                catalogsInForums = new Dictionary<int, Dictionary<int, ThreadCatalog>>();
                foreach (ForumThreadCatalog catalog in DaoBase<ForumDao>.Instance.GetThreadCatalogsInForums())
                {
                    if (!catalogsInForums.ContainsKey(catalog.ForumID))
                        catalogsInForums.Add(catalog.ForumID, new Dictionary<int, ThreadCatalog>());
                    catalogsInForums[catalog.ForumID][catalog.ThreadCatalogID] = catalog;
                }
                CacheUtil.Set(BbsConst.CacheKey_ThreadCatalogsInForums, catalogsInForums);
            }

            Dictionary<int, ThreadCatalog> catalogs;
            // A forum with no catalogs gets a fresh, uncached empty dictionary; otherwise the
            // cached one itself is returned, so changes to it alter the cache.
            if (!catalogsInForums.TryGetValue(forumID, out catalogs))
                catalogs = new Dictionary<int, ThreadCatalog>();
            return catalogs;
        }

        /// <summary>
        /// 获取版块中的一个主题分类（缓存中的对象），不存在时为null
        /// </summary>
        public static ThreadCatalog GetForumThreadCatalog(int forumID, int threadCatalogID)
        {
            ThreadCatalog catalog;
            GetThreadCatalogs(forumID).TryGetValue(threadCatalogID, out catalog);
            return catalog;
        }

        /// <summary>
        /// 指定用户是否在指定版块被屏蔽
        /// </summary>
        internal static bool IsShieldedUser(int forumID, int userID)
        {
            Dictionary<int, List<int>> shieldedUserIDs;
            // On a miss, shielded rows are grouped into one ID list per forum and cached;
            // duplicates in a list do not affect Contains.
            if (!CacheUtil.TryGetValue(BbsConst.CacheKey_AllForumsShieldedUserIDs, out shieldedUserIDs))
            {
                shieldedUserIDs = new Dictionary<int, List<int>>();
                foreach (ShieldedUser user in DaoBase<ForumDao>.Instance.GetAllShieldedUsers())
                {
                    if (!shieldedUserIDs.ContainsKey(user.ForumID))
                        shieldedUserIDs.Add(user.ForumID, new List<int>());
                    shieldedUserIDs[user.ForumID].Add(user.UserID);
                }
                CacheUtil.Set(BbsConst.CacheKey_AllForumsShieldedUserIDs, shieldedUserIDs);
            }

            List<int> userIDs;
            // A forum with no entry short-circuits to false.
            return shieldedUserIDs.TryGetValue(forumID, out userIDs) && userIDs.Contains(userID);
        }

        /// <summary>
        /// 清除全部版块数据的缓存，下次使用时重新读取
        /// </summary>
        public static void RemoveAllForumsCache()
        {
            s_AllForums = null;
        }
    }
}

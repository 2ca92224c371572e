using System.Collections.Generic;
using QuanoMex.quadeVia.Entities;
using QuanoMex.quadeVia.Enums;

namespace QuanoMex.quadeVia.DataAccess
{
    /// <summary>
    /// 论坛版块数据访问类
    /// </summary>
    public abstract class ForumDao : DaoBase<ForumDao>
    {
        #region 版块

        /// <summary>
        /// 获取全部版块（包括ID为负数的系统版块），以版块ID为键
        /// </summary>
        public abstract Dictionary<int, Forum> GetAllForums();

        /// <summary>
        /// 更新版块的自述
        /// </summary>
        public abstract bool UpdateForumReadme(int forumID, string readme);

        /// <summary>
        /// 重新统计版块数据，返回更新后的版块，不存在时为null
        /// </summary>
        public abstract Forum UpdateForumData(int forumID);

        /// <summary>
        /// 重置今日发帖数
        /// </summary>
        public abstract void ResetTodayPosts();

        /// <summary>
        /// 获取版块的主题总数，失败时为 -1
        /// </summary>
        public abstract int GetForumAllThreadsCount(int forumID);

        /// <summary>
        /// 创建版块
        /// </summary>
        public abstract CreateUpdateForumStatus CreateForum(Forum forum, out int forumID);

        /// <summary>
        /// 按顺序更新多个版块的排序
        /// </summary>
        public abstract bool UpdateForums(IEnumerable<int> forumIDs, IEnumerable<int> sortOrders);

        /// <summary>
        /// 更新版块
        /// </summary>
        public abstract CreateUpdateForumStatus UpdateForum(Forum forum);

        /// <summary>
        /// 上下调整版块的顺序
        /// </summary>
        public abstract bool UpdateForumSortOrder(int forumID, int parentID, bool isUp);

        /// <summary>
        /// 删除版块
        /// </summary>
        public abstract DeleteStatus DeleteForum(int forumID);

        /// <summary>
        /// 更新多个版块的状态
        /// </summary>
        public abstract CreateUpdateForumStatus UpdateForumStatus(List<int> forumIdentities, ForumStatus forumStatus);

        /// <summary>
        /// 删除版块中指定数目的主题，返回实际删除的数目，失败时为 -1
        /// </summary>
        public abstract int DeleteForumThreads(int forumID, int deleteCount);

        /// <summary>
        /// 移动版块中指定数目的主题，返回实际移动的数目，失败时为 -1
        /// </summary>
        public abstract int MoveForumThreads(int oldForumID, int newForumID, int moveCount);

        /// <summary>
        /// 合并版块
        /// </summary>
        public abstract bool JoinForums(int oldForumID, int newForumID);

        /// <summary>
        /// 移动版块
        /// </summary>
        public abstract bool MoveFourm(int forumID, int parentID);

        /// <summary>
        /// 上下调整指定表或关系表的顺序
        /// </summary>
        public abstract bool UpdateSortOrder(int identity, string identityColumn, string groupColumn, int groupID, string tableName, bool isUp);

        /// <summary>
        /// 一次性更新全部版块的扩展属性
        /// </summary>
        public abstract void UpdateForumsExtendedAttributes(Dictionary<int, ForumExtendedAttribute> extendedAttributes);

        /// <summary>
        /// 获取全部屏蔽用户
        /// </summary>
        public abstract List<ShieldedUser> GetAllShieldedUsers();

        #endregion

        #region 主题分类

        /// <summary>
        /// 创建不存在的主题分类，返回这些名称的主题分类
        /// </summary>
        public abstract List<ThreadCatalog> CreateThreadCatelogs(IEnumerable<string> catelogNames);

        /// <summary>
        /// 获取全部主题分类，以分类ID为键
        /// </summary>
        public abstract Dictionary<int, ThreadCatalog> GetAllThreadCatalogs();

        /// <summary>
        /// 创建主题分类
        /// </summary>
        public abstract CreateUpdateThreadCatalogStatus CreateThreadCatalog(ThreadCatalog threadCatalog);

        /// <summary>
        /// 更新主题分类
        /// </summary>
        public abstract CreateUpdateThreadCatalogStatus UpdateThreadCatalog(ThreadCatalog threadCatalog);

        /// <summary>
        /// 批量更新主题分类
        /// </summary>
        public abstract CreateUpdateThreadCatalogStatus UpdateThreadCatalogs(List<ThreadCatalog> threadCatalogs);

        /// <summary>
        /// 删除主题分类
        /// </summary>
        public abstract DeleteStatus DeleteThreadCatalog(int threadCatalogID);

        /// <summary>
        /// 添加主题分类到版块
        /// </summary>
        public abstract bool AddThreadCatalogToForum(int forumID, List<ForumThreadCatalog> forumThreadCatalogs);

        /// <summary>
        /// 从版块中移除一个主题分类
        /// </summary>
        public abstract bool RemoveThreadCatalogFromForum(int forumID, int threadCatalogID);

        /// <summary>
        /// 更新使用某个主题分类的版块
        /// </summary>
        public abstract bool UpdateForumsInThreadCatalog(int threadCatalogID, List<int> forumIDs);

        /// <summary>
        /// 获取使用某个主题分类的全部版块ID
        /// </summary>
        public abstract List<int> GetThreadCatalogForumIDs(int threadCatalogID);

        /// <summary>
        /// 上下调整版块中主题分类的顺序
        /// </summary>
        public abstract bool UpdateForumThreadCatalogSortOrder(int identity, int ForumID, bool isUp);

        /// <summary>
        /// 获取全部版块中的主题分类
        /// </summary>
        public abstract List<ForumThreadCatalog> GetThreadCatalogsInForums();

        /// <summary>
        /// 重新统计版块中主题分类的数据
        /// </summary>
        public abstract bool UpdateForumThreadCatalogData(int ForumID, int threadCatalogID);

        /// <summary>
        /// 删除版块中的主题分类
        /// </summary>
        public abstract void DeleteForumThreadCatalog(int forumID, int threadCatalogID);

        #endregion
    }
}

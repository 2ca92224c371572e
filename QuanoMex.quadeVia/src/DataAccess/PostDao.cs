using System;
using System.Collections.Generic;
using QuanoMex.quadeVia.Entities;
using QuanoMex.quadeVia.Enums;

namespace QuanoMex.quadeVia.DataAccess
{
    /// <summary>
    /// 主题和帖子数据访问类。
    /// 主题列表除非另有说明，只含正常和置顶的主题（不含总置顶、回收站中和未审核的），置顶的在前，其余按最后回复倒序；
    /// forumIDs为空时不限版块，isInForum为false时取这些版块以外的主题；pageIndex从0开始。
    /// </summary>
    public abstract class PostDao : DaoBase<PostDao>
    {
        #region 主题列表

        /// <summary>
        /// 获取版块的主题列表，forumID为0时为全部版块；totalThreads为其中的主题总数
        /// </summary>
        public abstract List<Thread> GetThreads(int forumID, int totalThreads, int pageIndex, int pageSize);

        /// <summary>
        /// 获取最近days天内发表的精华主题，按发表时间倒序
        /// </summary>
        public abstract List<Thread> GetThreadsValued(List<int> forumIDs, bool isInForum, int pageIndex, int pageSize, int days);

        /// <summary>
        /// 获取最后回复时间不早于指定时间的主题
        /// </summary>
        public abstract List<Thread> GetThreadsByPostCreateDate(DateTime postCreateDate);

        /// <summary>
        /// 获取最近days天内发表、回复数不少于minThreadReplies的主题，按回复数倒序
        /// </summary>
        public abstract List<Thread> GetThreadsHot(List<int> forumIDs, bool isInForum, int pageIndex, int pageSize, int days, int minThreadReplies);

        /// <summary>
        /// 获取主题列表，按发表时间倒序；totalThreads为其中的主题总数
        /// </summary>
        public abstract List<Thread> GetThreadsByCreateDate(List<int> forumIDs, bool isInForum, int totalThreads, int pageIndex, int pageSize);

        /// <summary>
        /// 获取全部总置顶主题的ID
        /// </summary>
        public abstract List<int> GetGlobalStickyThreadIdentities();

        /// <summary>
        /// 获取版块中总置顶主题的数目
        /// </summary>
        public abstract int GetGlobalStickyThreadCount(int forumID);

        /// <summary>
        /// 获取版块中指定类型的主题，returnTotalThreads为true时输出总数，否则输出0
        /// </summary>
        public abstract List<Thread> GetThreads(int forumID, ThreadType threadType, int pageIndex, int pageSize, bool returnTotalThreads, out int totalThreads);

        /// <summary>
        /// 获取版块中指定分类的主题，threadCatalogID为0时为未分类的；totalThreads为其中的主题总数
        /// </summary>
        public abstract List<Thread> GetThreadsByThreadCatalogID(int forumID, int threadCatalogID, int pageIndex, int pageSize, int totalThreads);

        /// <summary>
        /// 获取版块中的精华主题，returnTotalThreads为true时输出总数，否则输出0
        /// </summary>
        public abstract List<Thread> GetValuedThreads(int forumID, int pageIndex, int pageSize, bool returnTotalThreads, out int totalThreads);

        /// <summary>
        /// 按ID获取主题（任何状态），以主题ID为键，不存在的不在其中
        /// </summary>
        public abstract Dictionary<int, Thread> GetThreads(List<int> threadIdentities);

        /// <summary>
        /// 获取这些版块中最新发表的topCount个主题
        /// </summary>
        public abstract List<Thread> GetThreads(List<int> forumIDs, int topCount);

        /// <summary>
        /// 获取主题（任何状态），不存在时为null
        /// </summary>
        public abstract Thread GetThread(int threadID);

        /// <summary>
        /// 获取用户发表的主题，isApproved为true时取已审核的，否则取未审核的，按发表时间倒序
        /// </summary>
        public abstract List<Thread> GetMyThreads(int userID, bool isApproved, int pageIndex, int pageSize, out int totalThreads);

        /// <summary>
        /// 获取用户回复过的别人的主题，按最后回复倒序
        /// </summary>
        public abstract List<Thread> GetMyParticipantThreads(int userID, int pageIndex, int pageSize, out int totalThreads);

        /// <summary>
        /// 获取版块中指定状态的主题（forumID为0时为全部版块），按发表时间倒序；returnTotalThreads为true时输出总数，否则输出0
        /// </summary>
        public abstract List<Thread> GetThreadsByStatus(ThreadStatus threadStatus, int forumID, int pageIndex, int pageSize, bool returnTotalThreads, out int totalThreads);

        #endregion

        #region 主题

        /// <summary>
        /// 用户是否在主题中发表过帖子
        /// </summary>
        public abstract bool IsRepliedThread(int threadID, int userID);

        /// <summary>
        /// 主题的浏览数加1
        /// </summary>
        public abstract void UpdateThreadViews(int threadID);

        /// <summary>
        /// 获取在这些主题中发表过帖子的用户ID（不重复）
        /// </summary>
        public abstract List<int> GetPostUserIDsFormThreads(List<int> threadIDs);

        /// <summary>
        /// 更新主题：分类、售价，以及主帖post的标题、内容和审核状态（主题标题随主帖标题，未审核时主题状态为UnApproved，
        /// 由未审核变为审核时为Normal）。postUserIDs为发帖数因此变化的用户，userExtendedFieldPostCountChange为按用户扩展字段
        /// 统计的发帖数变化（本程序没有这样的统计，为空）
        /// </summary>
        public abstract CreateUpdatePostStatus UpdateThread(int threadID, int threadCatalogID, int price, Post post, out List<int> postUserIDs, out Dictionary<string, int> userExtendedFieldPostCountChange);

        /// <summary>
        /// 将版块中的这些主题设为指定状态
        /// </summary>
        public abstract bool UpdateThreadsStatus(int forumID, List<int> threadIDs, ThreadStatus threadStatus);

        #endregion

        #region 帖子

        /// <summary>
        /// 按ID获取帖子，按帖子ID排序，不存在的不在其中
        /// </summary>
        public abstract List<Post> GetPosts(List<int> postIDs);

        /// <summary>
        /// 获取主题中的帖子（含主帖），按帖子ID排序。normalOnly为true时只取已审核的；否则postUserID大于0时取已审核的
        /// 和该用户的帖子，为0时取全部。totalPosts为符合条件的帖子总数
        /// </summary>
        public abstract List<Post> GetPosts(int threadID, bool normalOnly, int postUserID, int pageIndex, int pageSize, out int totalPosts);

        /// <summary>
        /// 更新帖子的标题、内容、审核状态和最后编辑者。postUserIDs为发帖数因此变化的用户，
        /// userExtendedFieldPostCountChange为按用户扩展字段统计的发帖数变化（本程序没有这样的统计，为空）
        /// </summary>
        public abstract CreateUpdatePostStatus UpdatePost(Post post, out List<int> postUserIDs, out Dictionary<string, int> userExtendedFieldPostCountChange);

        /// <summary>
        /// 删除版块中主题的这些帖子；isDeleteAnyPost为false时只删除operatorUserID自己的帖子。没有帖子ID时为Success，有ID而没有可删除的帖子时为NotExists
        /// </summary>
        public abstract DeleteStatus DeletePosts(int forumID, int threadID, List<int> postIDs, int operatorUserID, bool isDeleteAnyPost);

        #endregion
    }
}

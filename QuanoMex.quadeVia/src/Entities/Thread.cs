using System;
using QuanoMex.quadeVia.DataAccess;
using QuanoMex.quadeVia.Enums;

namespace QuanoMex.quadeVia.Entities
{
    /// <summary>
    /// 主题
    /// </summary>
    public class Thread
    {
        /// <summary>
        /// 主题ID
        /// </summary>
        public int ThreadID { get; set; }

        /// <summary>
        /// 所在版块ID
        /// </summary>
        public int ForumID { get; set; }

        /// <summary>
        /// 主题分类ID
        /// </summary>
        public int ThreadCatalogID { get; set; }

        /// <summary>
        /// 主题状态
        /// </summary>
        public ThreadStatus ThreadStatus { get; set; }

        /// <summary>
        /// 保存的标题
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// 显示的标题，由PostBO.ProcessKeyword填写
        /// </summary>
        public string SubjectText { get; set; }

        /// <summary>
        /// 发帖人ID
        /// </summary>
        public int PostUserID { get; set; }

        /// <summary>
        /// 发表时间
        /// </summary>
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// 浏览数
        /// </summary>
        public int TotalViews { get; set; }

        /// <summary>
        /// 指定用户是否回复过此主题
        /// </summary>
        public bool IsReplied(int userID)
        {
            return DaoBase<PostDao>.Instance.IsRepliedThread(ThreadID, userID);
        }
    }
}

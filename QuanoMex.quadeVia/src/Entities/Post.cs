using System;

namespace QuanoMex.quadeVia.Entities
{
    /// <summary>
    /// 帖子（主题的主帖或回复）
    /// </summary>
    public class Post
    {
        /// <summary>
        /// 帖子ID
        /// </summary>
        public int PostID { get; set; }

        /// <summary>
        /// 帖子ID
        /// </summary>
        public int ID
        {
            get { return PostID; }
        }

        /// <summary>
        /// 所属主题ID
        /// </summary>
        public int ThreadID { get; set; }

        /// <summary>
        /// 所在版块ID
        /// </summary>
        public int ForumID { get; set; }

        /// <summary>
        /// 发帖人ID
        /// </summary>
        public int UserID { get; set; }

        /// <summary>
        /// 发帖人昵称
        /// </summary>
        public string NickName { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 内容，供日志等处记录帖子时使用
        /// </summary>
        public string TempContent
        {
            get { return Content; }
        }

        /// <summary>
        /// 发表时间
        /// </summary>
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// 最后编辑者ID
        /// </summary>
        public int LastEditorID { get; set; }

        /// <summary>
        /// 是否已通过审核
        /// </summary>
        public bool IsApproved { get; set; }
    }
}

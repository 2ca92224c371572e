/*
 * Log record for deleting a single post: the base keeps the operator and uses the post ID as
 * TargetID, while the fields keep the forum, author and content for the message. Message builds
 * HTML with space links for both the operator and the post author.
 */
using System.Net;

namespace QuanoMex.quadeVia.Logs
{
    /// <summary> 删除帖子
    /// </summary>
    [OperationType(TYPE_NAME)]
    class Topic_DeletePost : Operation
    {
        public const string TYPE_NAME = "删除帖子";
        private int _forumID;
        private int _postUserID;
        private string _postNickName;
        private string _postContent;

        public Topic_DeletePost(int operatorUserID, string operatorUsername, string operatorIP, int postID, int forumID, int postUserID, string postNickName, string postContent)
            : base(operatorUserID, operatorUsername, operatorIP, postID)
        {
            _forumID = forumID;
            _postUserID = postUserID;
            _postNickName = postNickName;
            _postContent = postContent;
        }

        public override string TypeName
        {
            get { return TYPE_NAME; }
        }

        public override string Message
        {
            get
            {
                // IDs are plain integers, so only the names and the content pass through
                // HtmlEncode.
                return string.Format("<a href=\"{0}\">{1}</a>删除了<a href=\"{2}\">{3}</a>的帖子（ID：{4}）。版块ID：{5} 内容：{6}",
                    BbsRouter.GetUrl("space/" + OperatorID), WebUtility.HtmlEncode(OperatorName),
                    BbsRouter.GetUrl("space/" + _postUserID), WebUtility.HtmlEncode(_postNickName),
                    TargetID, _forumID, WebUtility.HtmlEncode(_postContent));
            }
        }
    }
}

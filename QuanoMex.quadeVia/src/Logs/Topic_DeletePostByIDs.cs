/*
 * Log record for deleting several posts in one forum: unlike Topic_DeletePost, the forum ID rather
 * than a post ID becomes TargetID, and Message lists the post IDs through Bbs3Globals.JoinList.
 */
using System.Collections.Generic;
using System.Net;
using QuanoMex.quadeVia.Common;

namespace QuanoMex.quadeVia.Logs
{
    /// <summary> 批量删除帖子
    /// </summary>
    [OperationType(TYPE_NAME)]
    class Topic_DeletePostByIDs : Operation
    {
        public const string TYPE_NAME = "批量删除帖子";
        private List<int> _postIDs;

        /// <summary>
        /// forumID comes second here, before the operator name, unlike the other log constructors.
        /// </summary>
        public Topic_DeletePostByIDs(int operatorUserID, int forumID, string operatorUsername, string operatorIP, List<int> postIDs)
            : base(operatorUserID, operatorUsername, operatorIP, forumID)
        {
            _postIDs = postIDs;
        }

        public override string TypeName
        {
            get { return TYPE_NAME; }
        }

        public override string Message
        {
            get
            {
                return string.Format("<a href=\"{0}\">{1}</a>删除了版块（ID：{2}）中的帖子，帖子ID：{3}",
                    BbsRouter.GetUrl("space/" + OperatorID), WebUtility.HtmlEncode(OperatorName), TargetID, Bbs3Globals.JoinList(_postIDs));
            }
        }
    }
}

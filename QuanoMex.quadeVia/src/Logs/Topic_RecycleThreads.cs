/*
 * Log record for moving threads to the recycle bin: the forum ID is the TargetID and the thread
 * IDs are kept for the message, joined by Bbs3Globals.JoinList.
 */
using System.Collections.Generic;
using System.Net;
using QuanoMex.quadeVia.Common;

namespace QuanoMex.quadeVia.Logs
{
    /// <summary> 将主题移到回收站
    /// </summary>
    [OperationType(TYPE_NAME)]
    class Topic_RecycleThreads : Operation
    {
        public const string TYPE_NAME = "回收主题";
        private List<int> _threadIDs;

        public Topic_RecycleThreads(int operatorUserID, string operatorUsername, string operatorIP, int forumID, List<int> threadIDs)
            : base(operatorUserID, operatorUsername, operatorIP, forumID)
        {
            _threadIDs = threadIDs;
        }

        public override string TypeName
        {
            get { return TYPE_NAME; }
        }

        public override string Message
        {
            get
            {
                // Only the operator name is encoded; the forum ID and the joined thread IDs are
                // numeric.
                return string.Format("<a href=\"{0}\">{1}</a>将版块（ID：{2}）中的主题移到了回收站，主题ID：{3}",
                    BbsRouter.GetUrl("space/" + OperatorID), WebUtility.HtmlEncode(OperatorName), TargetID, Bbs3Globals.JoinList(_threadIDs));
            }
        }
    }
}

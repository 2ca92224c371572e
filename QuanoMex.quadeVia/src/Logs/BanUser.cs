/*
 * Log operation recording that one user banned another, tagged with its type name through the
 * attribute. The two constructors differ only in whether forum names are given. Message builds an
 * HTML line that links both users' space pages and HTML-encodes the names, forum list and cause.
 */
using System.Collections;
using System.Collections.Generic;
using System.Net;
using QuanoMex.quadeVia;
using QuanoMex.quadeVia.Logs;
using QuanoMex.quadeVia.Common;

namespace QuanoMex.quadeVia.Logs
{
    /// <summary> 屏蔽用户
    /// </summary>
    [OperationType(TYPE_NAME)]
    class BanUser : Operation
    {
        public const string TYPE_NAME = "屏蔽用户";
        private string _targetUsername;
        private string _cause;
        /// <summary>
        /// Starts as an empty sequence, so with the first constructor Message shows the whole-site
        /// text instead of a forum list.
        /// </summary>
        IEnumerable<string> forumNames = new string[0];
        public BanUser(int operatorUserID, string operatorUsername, int targetUserID, string targetUsername, string cause, string ip)
            : base(operatorUserID, operatorUsername, ip, targetUserID)
        {
            _targetUsername = targetUsername;
            _cause = cause;
        }
        public BanUser(int operatorUserID, string operatorUsername, int targetUserID, string targetUsername,IEnumerable<string> forumNames, string cause, string ip)
            : base(operatorUserID, operatorUsername, ip, targetUserID)
        {
            _targetUsername = targetUsername;
            _cause = cause;
            this.forumNames = forumNames;
        }
        public override string TypeName
        {
            get { return TYPE_NAME; }
        }

        public override string Message
        {
            get
            {
                // When forumNames has items they are copied into a list and joined. An empty or
                // null cause is shown as 无 ("none").
                return string.Format("<a href=\"{0}\">{1}</a>屏蔽了用户<a href=\"{2}\">{3}</a> 。版块：{4} 屏蔽原因：{5}",
                    BbsRouter.GetUrl("space/" + OperatorID), WebUtility.HtmlEncode(OperatorName), BbsRouter.GetUrl("space/" + TargetID),
                    WebUtility.HtmlEncode(_targetUsername),
                    ValidateUtil.HasItems(forumNames)?WebUtility.HtmlEncode(Bbs3Globals.JoinList(new List<string>(forumNames)))  :"整站屏蔽",
                    string.IsNullOrEmpty(_cause) ? "无" : WebUtility.HtmlEncode(_cause));
            }
        }

    }
}

/*
 * Builds a notification that a user has applied to become manager of a club, holding the applicant
 * and the club as four string properties. The instance is filled from a DataReaderWrap through the
 * base class's Parameters, or from values passed in directly. Content then turns those properties
 * into an HTML message with links to the applicant's space page, the club page and the club's
 * members page.
 */
using System;
using System.Net;
using QuanoMex.quadeVia.Enums;
using QuanoMex.quadeVia.DataAccess;

namespace QuanoMex.quadeVia.Entities
{
    public class ClubPetitionManagerNotify : NotifyBase
    {
        public ClubPetitionManagerNotify(DataReaderWrap Wrap)
            : base(Wrap)
        {
            // Indexes 0 to 3 fix the field order, and Content builds URL paths from the two IDs.
            this.JoinUserID = Parameters[0];
            this.JoinUserName = Parameters[1];
            this.ClubID = Parameters[2];
            this.ClubName = Parameters[3];
        }

        public ClubPetitionManagerNotify(int userID, string userName, int clubID, string clubName)
        {
            // IDs are stored as strings so that both constructors give the same form that Content
            // adds to route paths.
            this.JoinUserID = userID.ToString();
            this.JoinUserName = userName;
            this.ClubID = clubID.ToString();
            this.ClubName = clubName;
        }

        public override NotifyType Type
        {
            get { return NotifyType.ClubNotify; }
        }

        public override string TypeName
        {
            get
            {
                return "群组通知";
            }
        }

        public override string Content
        {
            get 
            {
                // Each inserted value, URLs included, is HTML-encoded, so markup in a user or club
                // name shows as text. For example, ClubID "7" gives links built from "club/7" and
                // "club/7/members".
                return string.Format("<a href=\"{0}\" target=\"_blank\">{1}</a> 申请成为群组“<a href=\"{2}\" target=\"_blank\">{3}</a>”的管理员，您可以到群组成员管理页进行审核。<a href=\"{4}\" target=\"_blank\">打开</a>",
                    WebUtility.HtmlEncode(BbsRouter.GetUrl("space/" + this.JoinUserID)),
                    WebUtility.HtmlEncode(this.JoinUserName),
                    WebUtility.HtmlEncode(BbsRouter.GetUrl("club/" + this.ClubID)),
                    WebUtility.HtmlEncode(this.ClubName),
                    WebUtility.HtmlEncode(BbsRouter.GetUrl("club/" + this.ClubID + "/members")));
            }
        }

        public string JoinUserID
        {
            get;
            set;
        }

        public string JoinUserName
        {
            get;
            set;
        }

        public string ClubID
        {
            get;
            set;
        }

        public string ClubName
        {
            get;
            set;
        }
    }
}

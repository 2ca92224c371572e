/*
 * Builds the HTML text of a club notification saying that a user joined a club or asked to join
 * it. One constructor fills the fields from indexes 0 to 3 of the Parameters list that NotifyBase
 * reads from a data row. The other takes the values directly, turning the IDs into strings and the
 * petition flag into "1" or "0". Content picks its wording from that flag and builds the links
 * through BbsRouter, HTML-encoding both names.
 */
using System;
using System.Web;
using QuanoMex.quadeVia.DataAccess;
using QuanoMex.quadeVia.Enums;

namespace QuanoMex.quadeVia.Entities
{
    public class ClubJoinNotify : NotifyBase
    {
        public ClubJoinNotify(DataReaderWrap Wrap)
            : base(Wrap)
        {
            // IsPetition is not read from Parameters here, so it stays null and Content uses the
            // "joined" wording.
            JoinUserID = Parameters[0];
            JoinUserName = Parameters[1];
            ClubID = Parameters[2];
            ClubName = Parameters[3];
        }

        public ClubJoinNotify(int userID, string userName, int clubID, string clubName, bool isPetition)
        {
            JoinUserID = userID.ToString();
            JoinUserName = userName;
            ClubID = clubID.ToString();
            ClubName = clubName;
            // Stored as text because Content compares it with "1"; any other value, null included,
            // gives the "joined" wording.
            IsPetition = isPetition ? "1" : "0";
        }

        public override NotifyType Type
        {
            get { return NotifyType.ClubNotify; }
        }

        public override string TypeName
        {
            get { return "群组通知"; }
        }

        public override string Content
        {
            get {
                if (IsPetition == "1")
                {
                    // For user 5 and club 12 this links "space/5" and "club/12" through BbsRouter;
                    // only the names are encoded, the IDs are not.
                    return string.Format("<a href=\"{0}\" target=\"_blank\">{1}</a> 申请加入群组“<a href=\"{2}\" target=\"_blank\">{3}</a>”",
                    BbsRouter.GetUrl("space/" + JoinUserID), HttpUtility.HtmlEncode(JoinUserName), BbsRouter.GetUrl("club/" + ClubID), HttpUtility.HtmlEncode(ClubName));
                }
                else
                {
                    return string.Format("<a href=\"{0}\" target=\"_blank\">{1}</a> 加入了群组“<a href=\"{2}\" target=\"_blank\">{3}</a>”",
                        BbsRouter.GetUrl("space/" + JoinUserID), HttpUtility.HtmlEncode(JoinUserName), BbsRouter.GetUrl("club/" + ClubID), HttpUtility.HtmlEncode(ClubName));
                }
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

        public string IsPetition
        {
            get;
            set;
        }
    }
}

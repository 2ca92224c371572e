/*
 * Builds the HTML text of a club notification telling a member that a manager removed them from a
 * club. The data-row constructor reads the manager ID, manager name, club ID and club name from
 * Parameters indexes 0 to 3. The other constructor takes those values directly and turns the
 * numeric IDs into strings. Content links the manager's space and the club through BbsRouter and
 * HTML-encodes both names.
 */
using System;
using System.Web;
using QuanoMex.quadeVia.DataAccess;
using QuanoMex.quadeVia.Enums;

namespace QuanoMex.quadeVia.Entities
{
    public class ClubRemoveMemberNotify : NotifyBase
    {
        public ClubRemoveMemberNotify(DataReaderWrap Wrap)
            : base(Wrap)
        {
            ManagerUserID = Parameters[0];
            ManagerUserName = Parameters[1];
            ClubID = Parameters[2];
            ClubName = Parameters[3];
        }
        public ClubRemoveMemberNotify(int managerUserID, string managerUserName, int clubID, string clubName)
        {
            ManagerUserID = managerUserID.ToString();
            ManagerUserName = managerUserName;
            ClubID = clubID.ToString();
            ClubName = clubName;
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
            get
            {
                // With manager 3 and club 8, the links go to "space/3" and "club/8"; the text is
                // written to the removed member as "you".
                return string.Format("您已被管理员 <a href=\"{0}\" target=\"_blank\">{1}</a> 请出群组 “<a href=\"{2}\" target=\"_blank\">{3}</a>”",
                    BbsRouter.GetUrl("space/" + ManagerUserID), HttpUtility.HtmlEncode(ManagerUserName), BbsRouter.GetUrl("club/" + ClubID), HttpUtility.HtmlEncode(ClubName));
            }
        }

        public string ManagerUserID
        {
            get;
            set;
        }

        public string ManagerUserName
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

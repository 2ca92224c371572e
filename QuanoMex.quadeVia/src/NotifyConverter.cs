/*
 * Turns one data-reader row into its notification object. The row's "Type" column is read as a
 * NotifyType, and a switch picks the subclass to build. Every subclass receives the same wrapper
 * through its constructor and reads its own fields from it. A type with no case here yields null,
 * so callers must check the result.
 */
using System;
using QuanoMex.quadeVia.DataAccess;
using QuanoMex.quadeVia.Entities;
using QuanoMex.quadeVia.Enums;

namespace QuanoMex.quadeVia
{
    public class NotifyConverter
    {
        /// <summary>
        /// This method is static and keeps no state, so each call builds a new object from the
        /// wrapper passed in.
        /// </summary>
        public static NotifyBase ConvertNotify(DataReaderWrap Wrap)
        {
            NotifyType nType = Wrap.Get<NotifyType>("Type");
            switch (nType)
            {
                case NotifyType.AdminManage:
                    return new AdminManageNotify(Wrap);
                case NotifyType.AppInviteNotify:
                    return new AppInviteNotify(Wrap);
                case NotifyType.AppActionNotify:
                    return new AppActionNotify(Wrap);
                case NotifyType.BidUpNotify:
                    return new BidUpNotify(Wrap);
                case NotifyType.BirthdayNotify:
                    return new BirthdayNotify(Wrap);
                case NotifyType.FriendNotify:
                    return new FriendNotify(Wrap);
                case NotifyType.GroupInviteNotify:
                    return new GroupInviteNotify(Wrap);
                case NotifyType.HailNotify:
                    return new HailNotify(Wrap);
                case NotifyType.PostNotify:
                    return new PostNotify(Wrap);
                case NotifyType.RatePost:
                    return new RatePostNotify(Wrap);
                
                // In some cases the class name differs from the enum member. LeaveNotify builds
                // BoardCommentNotify, DoingCommentNotify builds DoingPostNotify, and
                // ShareCommentNotify builds SharePostNotify.
                case NotifyType.LeaveNotify:
                    return new BoardCommentNotify(Wrap);
                case NotifyType.PhotoCommentNotify:
                    return new PhotoCommentNotify(Wrap);
                case NotifyType.DoingCommentNotify:
                    return new DoingPostNotify(Wrap);
                case NotifyType.ShareCommentNotify:
                    return new SharePostNotify(Wrap);
                case NotifyType.BlogCommentNotify:
                    return new BlogCommentNotify(Wrap);
                case NotifyType.ImpressionNotify:
                    return new ImpressionNotify(Wrap);
                case NotifyType.PropGivenNotify:
                    return new PropGivenNotify(Wrap);
                case NotifyType.PropSaledNotify:
                    return new PropSaledNotify(Wrap);
                case NotifyType.PropUsedNotify:
                    return new PropUsedNotify(Wrap);
                // Any NotifyType value not matched above returns null instead of throwing, so a
                // newly added enum member needs its own case here to produce an object.
                default: return null;
            }
        }
    }
}

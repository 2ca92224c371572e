/*
 * Every member carries an explicit value from 1 to 20 with no gaps, so reordering the lines
 * changes no stored number but renumbering one does; no member is 0, so default(NotifyType)
 * matches none of them.
 */
namespace QuanoMex.quadeVia.Enums
{
    /// <summary>
    /// 通知类型，数值即通知表Type列中存储的值
    /// </summary>
    public enum NotifyType
    {
        AdminManage = 1,
        AppInviteNotify = 2,
        AppActionNotify = 3,
        BidUpNotify = 4,
        BirthdayNotify = 5,
        FriendNotify = 6,
        GroupInviteNotify = 7,
        HailNotify = 8,
        PostNotify = 9,
        RatePost = 10,
        LeaveNotify = 11,
        PhotoCommentNotify = 12,
        DoingCommentNotify = 13,
        ShareCommentNotify = 14,
        BlogCommentNotify = 15,
        ImpressionNotify = 16,
        PropGivenNotify = 17,
        PropSaledNotify = 18,
        PropUsedNotify = 19,
        ClubNotify = 20
    }
}

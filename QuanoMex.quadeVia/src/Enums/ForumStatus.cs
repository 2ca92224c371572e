/*
 * No explicit values, so Normal is 0 and the rest count up to Joined = 5.
 */
namespace QuanoMex.quadeVia.Enums
{
    /// <summary>
    /// 版块状态
    /// </summary>
    public enum ForumStatus
    {
        Normal,
        ReadOnly,
        Closed,
        Deleted,
        JoinTo,
        Joined
    }
}

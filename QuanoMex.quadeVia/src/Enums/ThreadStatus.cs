/*
 * Explicit values 1 to 5 leave 0 unused, so an unset ThreadStatus equals no member.
 */
namespace QuanoMex.quadeVia.Enums
{
    /// <summary>
    /// 主题状态
    /// </summary>
    public enum ThreadStatus
    {
        Normal = 1,
        Sticky = 2,
        GlobalSticky = 3,
        Recycled = 4,
        UnApproved = 5
    }
}

/*
 * Numbered in order from Success = 0 to NotExists = 5, with the three permission failures at 2 to
 * 4.
 */
namespace QuanoMex.quadeVia.Enums
{
    /// <summary>
    /// 获取主题的结果状态
    /// </summary>
    public enum GetThreadStatus
    {
        Success = 0,
        UnknownError,
        NoPermissionViewThread,
        NoPermissionViewValuedThread,
        NoPermissionViewDeletedThread,
        NotExists
    }
}

/*
 * Numbered in order from Success = 0 to NoPermission = 5.
 */
namespace QuanoMex.quadeVia.Enums
{
    /// <summary>
    /// 删除操作的结果状态
    /// </summary>
    public enum DeleteStatus
    {
        Success = 0,
        UnknownError,
        NotExists,
        NotNull,
        Deleting,
        NoPermission
    }
}

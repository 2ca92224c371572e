/*
 * Permission error that overrides only its message, which reports no right to manage user
 * emoticons.
 */
namespace QuanoMex.quadeVia.Errors
{
    /// <summary>
    /// 无权限错误
    /// </summary>
    public class NoPermissionManageEmoticonError : NoPermissionError
    {
        public override string Message
        {
            get
            {
                return "您没有权限管理用户表情";
            }
        }
    }
}

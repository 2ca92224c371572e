/*
 * Error whose Message is a fixed text, identical for every instance, with no fields or constructor
 * of its own.
 */
using QuanoMex.WebEngine;

namespace QuanoMex.quadeVia.Errors
{
    /// <summary>
    /// 无权限错误
    /// </summary>
    public class NoPermissionError : ErrorInfo
    {
        /// <summary>
        /// 错误信息
        /// </summary>
        public override string Message
        {
            get
            {
                return "您没有权限进行此操作";
            }
        }
    }
}

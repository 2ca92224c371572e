/*
 * A NoPermissionError whose only override is a fixed Chinese message denying permission for
 * real-name and avatar verification.
 */
using QuanoMex.WebEngine;

namespace QuanoMex.quadeVia.Errors
{
    public class NoPermissionValidateError : NoPermissionError
    {
        #region 实例化 NoPermissionError 类
        /// <summary>
        /// 错误信息
        /// </summary>
        public override string Message
        {
            get
            {
                return "您没有权限进行实名与头像认证";
            }
        }
        #endregion
    }
}

/*
 * A NoPermissionError that overrides only Message, with a fixed Chinese text saying the user may
 * not export emoticons.
 */
using QuanoMex.WebEngine;

namespace QuanoMex.quadeVia.Errors
{
    public class NoPermissonExportEmoticonError : NoPermissionError
    {
        #region 实例化 NoPermissionError 类
        /// <summary>
        /// 错误信息
        /// </summary>
        public override string Message
        {
            get
            {
                return "您没有权限导出表情";
            }
        }
        #endregion
    }
}

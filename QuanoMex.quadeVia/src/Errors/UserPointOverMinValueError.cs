/*
 * Error holding a point floor; PointActionBase.UpdateUsersPoint raises it with the configured
 * MinPoints when a deduction would drop a user below that floor.
 */
using QuanoMex.WebEngine;

namespace QuanoMex.quadeVia.Errors
{
    /// <summary>
    /// 操作后用户积分将低于最低值
    /// </summary>
    public class UserPointOverMinValueError : ErrorInfo
    {
        private int m_MinPoints;

        public UserPointOverMinValueError(int minPoints)
        {
            m_MinPoints = minPoints;
        }

        /// <summary>
        /// 错误信息
        /// </summary>
        public override string Message
        {
            get { return string.Format("积分不足，操作后积分将低于最低值{0}", m_MinPoints); }
        }
    }
}

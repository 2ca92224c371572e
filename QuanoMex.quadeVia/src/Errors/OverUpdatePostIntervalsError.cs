/*
 * Error that keeps the allowed edit window in seconds and formats it into its message each time
 * Message is read.
 */
using QuanoMex.WebEngine;

namespace QuanoMex.quadeVia.Errors
{
    /// <summary>
    /// 超过了允许修改自己帖子的时间
    /// </summary>
    public class OverUpdatePostIntervalsError : ErrorInfo
    {
        private int m_Intervals;

        public OverUpdatePostIntervalsError(int intervals)
        {
            m_Intervals = intervals;
        }

        /// <summary>
        /// 错误信息
        /// </summary>
        public override string Message
        {
            get { return string.Format("您只能在发表后{0}秒内修改自己的帖子", m_Intervals); }
        }
    }
}

/*
 * An error shown when a user's emoticon allowance is used up. The constructor stores the limit,
 * and Message formats it into a fixed Chinese sentence.
 */
using QuanoMex.WebEngine;

namespace QuanoMex.quadeVia.Errors
{
    public class EmoticonFileCountOverflow : ErrorInfo
    {
        private int m_maxfileCount;
        public EmoticonFileCountOverflow(int maxFileCount)
        {
            this.m_maxfileCount = maxFileCount;
        }

        /// <summary>
        /// 错误信息
        /// </summary>
        public override string Message
        {
            get { return string.Format("您的可用表情数总共{0}个， 目前已全部用完。", m_maxfileCount); }
        }
    }
}

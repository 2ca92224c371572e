/*
 * Collects the ErrorInfo items of one operation, and counts as having an error as soon as any item
 * is present.
 */
using System.Collections.ObjectModel;

namespace QuanoMex.WebEngine
{
    /// <summary>
    /// 错误信息集合
    /// </summary>
    public class ErrorCollection : Collection<ErrorInfo>
    {
        /// <summary>
        /// 是否有尚未处理的错误（加入过错误即为true）
        /// </summary>
        public bool HasUnCatchedError
        {
            get { return Count > 0; }
        }
    }
}

/*
 * Abstract error base that passes the target name to ErrorInfo and keeps the offending value as a
 * read-only property set once by the constructor.
 */
using QuanoMex.WebEngine;

namespace QuanoMex.quadeVia.Errors
{
    /// <summary>
    /// 参数错误
    /// </summary>
    /// <typeparam name="T">参数值的类型</typeparam>
    public abstract class ParamError<T> : ErrorInfo
    {
        public ParamError(string target, T value)
            : base(target)
        {
            ParamValue = value;
        }

        /// <summary>
        /// 出错的参数值
        /// </summary>
        public T ParamValue { get; }
    }
}

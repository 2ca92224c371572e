/*
 * Checks whether a sequence is non-empty by advancing its enumerator once, which reads at most one
 * item and then disposes the enumerator.
 */
using System.Collections.Generic;

namespace QuanoMex.quadeVia
{
    /// <summary>
    /// 验证用的工具方法
    /// </summary>
    public class ValidateUtil
    {
        /// <summary>
        /// 序列中至少有一项时返回true
        /// </summary>
        public static bool HasItems<T>(IEnumerable<T> items)
        {
            using (IEnumerator<T> e = items.GetEnumerator())
                return e.MoveNext();
        }
    }
}

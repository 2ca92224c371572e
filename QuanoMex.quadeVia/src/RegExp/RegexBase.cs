using System.Text.RegularExpressions;

namespace QuanoMex.quadeVia.RegExp
{
    /// <summary>
    /// 提供正则表达式类的共用实例
    /// </summary>
    public class RegexBase<T> where T : Regex, new()
    {
        /// <summary>
        /// 共用的实例
        /// </summary>
        public static readonly T Instance = new T();
    }
}

/*
 * Generic base that gives each business-logic class T one shared instance, created by the static
 * field initializer. It records errors in the current context's error collection instead of
 * throwing them.
 */
using QuanoMex.WebEngine;

namespace QuanoMex.quadeVia
{
    /// <summary>
    /// 业务逻辑类的基类，每个业务逻辑类只有一个实例
    /// </summary>
    public abstract class BOBase<T> where T : BOBase<T>, new()
    {
        /// <summary>
        /// The new() constraint lets the initializer build T. Each closed type, such as
        /// BOBase&lt;A&gt; and BOBase&lt;B&gt;, gets its own instance.
        /// </summary>
        private static T s_Instance = new T();

        /// <summary>
        /// 业务逻辑类的实例
        /// </summary>
        public static T Instance
        {
            get { return s_Instance; }
        }

        /// <summary>
        /// 将错误加入当前上下文的错误集合
        /// </summary>
        public void ThrowError<TError>(TError error) where TError : ErrorInfo
        {
            // Nothing is thrown here. The error is only added, and the caller keeps running.
            Context.Current.Errors.Add(error);
        }
    }
}

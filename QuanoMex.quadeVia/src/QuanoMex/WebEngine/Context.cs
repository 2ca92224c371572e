/*
 * Gives each operation one shared Context that holds its error list. Inside a web request the
 * Context is created on first use and stored in HttpContext.Items under the key typeof(Context),
 * so every caller in that request gets the same instance. With no HttpContext, each thread keeps
 * its own instance in a thread-static field.
 */
using System;
using System.Web;

namespace QuanoMex.WebEngine
{
    /// <summary>
    /// 当前操作的上下文：请求进行中时保存在HttpContext.Items里，否则每个线程一个
    /// </summary>
    public class Context
    {
        [ThreadStatic]
        private static Context s_ThreadContext;

        /// <summary>
        /// 当前的上下文
        /// </summary>
        public static Context Current
        {
            get
            {
                HttpContext httpContext = HttpContext.Current;
                if (httpContext == null)
                {
                    // The thread's instance is created once and then reused for everything later
                    // run on that thread.
                    if (s_ThreadContext == null)
                        s_ThreadContext = new Context();
                    return s_ThreadContext;
                }

                Context context = httpContext.Items[typeof(Context)] as Context;
                if (context == null)
                {
                    context = new Context();
                    httpContext.Items[typeof(Context)] = context;
                }
                return context;
            }
        }

        private ErrorCollection m_Errors = new ErrorCollection();

        /// <summary>
        /// 本次操作中发生的错误
        /// </summary>
        public ErrorCollection Errors
        {
            get { return m_Errors; }
        }
    }
}

/*
 * Reads the client address from HttpContext.Current, which is null outside a request, for example
 * on a background thread, hence the empty-string fallback.
 */
using System.Web;

namespace QuanoMex.quadeVia
{
    /// <summary>
    /// IP地址工具类
    /// </summary>
    public class IPUtil
    {
        /// <summary>
        /// 当前请求的来访IP，没有请求时为空字符串
        /// </summary>
        public static string GetCurrentIP()
        {
            HttpContext context = HttpContext.Current;
            if (context == null)
                return string.Empty;
            return context.Request.UserHostAddress;
        }
    }
}

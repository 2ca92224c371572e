/*
 * Builds site URLs by joining the application's virtual path and a relative path.
 */
using QuanoMex.quadeVia.Common;

namespace QuanoMex.quadeVia
{
    /// <summary>
    /// 生成站内地址
    /// </summary>
    public class BbsRouter
    {
        /// <summary>
        /// 获取指定路径相对于站点根的地址，例如“space/1”在根目录下得到“/space/1”
        /// </summary>
        public static string GetUrl(string path)
        {
            // The path is not trimmed, so one that starts with "/" yields two slashes.
            return Bbs3Globals.ApplicationVirtualPath + "/" + path;
        }
    }
}

/*
 * Defines fixed settings shared across the site: resource folder paths built from Site.Path, the
 * default theme and config file names, a remote keyword archive address, the special user IDs for
 * everyone and guests, a cookie key and an MD5 constant.
 */
using System.Web;
using QuanoMex.quadeVia.Common;

namespace QuanoMex.quadeVia.Common
{
    public class CommonConst
    {
        #region 设置参数的键值

        /// <summary>
        /// The folder name is joined to Site.Path with no separator added, so the result is a
        /// usable path only if Site.Path ends with one.
        /// </summary>
        public const string ThemesFold = Site.Path + "Themes";
        public const string LanguagesFold = Site.Path + "Languages";
        public const string ResourcesFold = Site.Path + "Resources";
        public const string DefaultTheme = "default";

        public const string ThemeConfigFile = "_theme.config";
        public const string LanguageConfigFile = "_language.config";

        public const string KeywordRemoteAddress = @"http://update.forum.example/keywords/keywords.zip";

        /// <summary>
        /// 所有人
        /// </summary>
        public const int EveryoneID = -1;
        /// <summary>
        /// 游客
        /// </summary>
        public const int GuestID = 0;
        #endregion


        /// <summary>
        /// Cookie中存储用户ID的键值
        /// </summary>
        public static string CookieID
        {
            // Unlike the constants around it, this is a property, and it returns the same literal
            // on every read.
            get
            {
                return "1";
            }
        }

        public const string NavigationIndexKey = "NavigationIndexKey";

        public const string EmptyFileMD5 = "00000000000000000000000000000000";
    }
}

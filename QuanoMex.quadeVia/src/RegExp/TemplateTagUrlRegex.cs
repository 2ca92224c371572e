/*
 * Matches {$url(...)} tags in any letter case, capturing the text up to the first following ")}".
 */
using System.Text.RegularExpressions;

namespace QuanoMex.quadeVia.RegExp
{
    /// <summary>
    /// 匹配模板中的Url标签{$url(path)}，第1组为路径
    /// </summary>
    public class TemplateTagUrlRegex : Regex
    {
        public TemplateTagUrlRegex()
            : base(@"\{\$url\((.*?)\)\}", RegexOptions.IgnoreCase)
        {
        }
    }
}

/*
 * Turns a skin template, which is HTML with comment tags such as #for, #loop, #if and #ajaxpanel
 * and $-prefixed variables, into VB ASP.NET page source made of <% %> blocks. FormatSkin is the
 * entry point: it resets the per-instance counters and the collected Dim list, runs ReplaceReg and
 * then ReplaceAutoOptimize, and finally adds the page directive and Dim lines to the front.
 * ReplaceReg applies the regexes in a fixed order, because later, more general patterns such as
 * the bare $name variable would otherwise consume text meant for the more specific tags. Escaped
 * "$$" is hidden behind a placeholder during all of this and turned back into a single "$" only at
 * the very end.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace QuanoMex.WebEngine.Template
{
    public class SkinFileHelper
    {
        /// <summary>
        /// Placeholder that holds each "$$" in the template while the $-based patterns run;
        /// FormatSkin turns it back into one "$", so "$$5" becomes "transferredStr_15" and then
        /// "$5".
        /// </summary>
        private const string transferredStr1 = "transferredStr_1";

        /// <summary>
        /// Matches a block between the AutoOptimize opening and closing markers when the opening
        /// marker has no mode attribute; group 1 is the body.
        /// </summary>
        private static readonly Regex regex_AutoOptimize1 = new Regex(@"<!--\s*#\s*AutoOptimize\s*-->(?is)(.*?|\s*?)<!--\s*#\/\s*AutoOptimize\s*-->", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        /// <summary>
        /// Group 1 is the quoted src value of a tag that is followed directly by a closing script
        /// tag.
        /// </summary>
        private static readonly Regex regex_jsSrc = new Regex(@"\s*src\s*=\s*""(?is)(.*?|\s*?)""\s*></script>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        /// <summary>
        /// Group 1 is the quoted href value of a self-closing tag, such as a stylesheet link.
        /// </summary>
        private static readonly Regex regex_cssSrc = new Regex(@"\s*href\s*=\s*""(?is)(.*?|\s*?)""\s*/>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        /// <summary>
        /// Matches inline scripts only when the type attribute is written exactly like this with no
        /// other attributes; group 1 is the script body.
        /// </summary>
        private static readonly Regex regex_JS = new Regex(@"<script\s*type=""text/javascript""\s*>(?is)(.*?|\s*?)</script>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex regex_CSS = new Regex(@"<style\s*type=""text/css""\s*>(?is)(.*?|\s*?)</style>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        /// <summary>
        /// Group 1 is the mode letters, for example onload, head or foot, and group 2 is the block
        /// body.
        /// </summary>
        private static readonly Regex regex_AutoOptimize2 = new Regex(@"<!--\s*#\s*AutoOptimize\s*mode=""([a-zA-Z]*)""\s*-->(?is)(.*?|\s*?)<!--\s*#\/\s*AutoOptimize\s*-->", RegexOptions.IgnoreCase | RegexOptions.Multiline);
        private static readonly Regex regex_include = new Regex(@"<!--\s*#include\s*file\s*=\s*""\s*([\w\./\\~\$]*)\s*""\s*-->", RegexOptions.IgnoreCase | RegexOptions.Multiline);
        /// <summary>
        /// Matches a doubled dollar sign, the template escape for a literal "$".
        /// </summary>
        private static readonly Regex regex_transferredStr1 = new Regex(@"\$\$", RegexOptions.IgnoreCase | RegexOptions.Multiline);
        /// <summary>
        /// For-tag form in which start, end and step are all $ variables; in every for pattern
        /// group 1 is the loop variable, group 2 the start, group 3 the end and group 4 the step.
        /// </summary>
        private static readonly Regex regex_for_begin1 = new Regex(@"<!--\s*#for\s*\$([a-zA-Z_][\w.]*)\s*=\s*\$([a-zA-Z_][\w.\(\)]*)\s*to\s*\$([a-zA-Z_][\w.]*)\s*step\s*\$([a-zA-Z_][\w.]*)\s*-->", RegexOptions.IgnoreCase | RegexOptions.Multiline);
        /// <summary>
        /// Same as the first form, but the step is a number.
        /// </summary>
        private static readonly Regex regex_for_begin2 = new Regex(@"<!--\s*#for\s*\$([a-zA-Z_][\w.]*)\s*=\s*\$([a-zA-Z_][\w.\(\)]*)\s*to\s*\$([a-zA-Z_][\w.]*)\s*step\s*(\d+)\s*-->", RegexOptions.IgnoreCase | RegexOptions.Multiline);
        /// <summary>
        /// Numeric start and step, with the end given as a braced expression "{$expr}"; group 3
        /// holds the expression without its leading "$".
        /// </summary>
        private static readonly Regex regex_for_begin5 = new Regex(@"<!--\s*#for\s*\$([a-zA-Z_][\w.]*)\s*=\s*(\d+)\s*to\s*\{\s*\$([^{}]*)\s*}\s*step\s*(\d+)\s*-->", RegexOptions.IgnoreCase | RegexOptions.Multiline);
        /// <summary>
        /// Fully numeric form, for example "#for $i = 1 to 10 step 1".
        /// </summary>
        private static readonly Regex regex_for_begin3 = new Regex(@"<!--\s*#for\s*\$([a-zA-Z_][\w.]*)\s*=\s*(\d+)\s*to\s*(\d+)\s*step\s*(\d+)\s*-->", RegexOptions.IgnoreCase | RegexOptions.Multiline);
        /// <summary>
        /// Numeric start and step with a $ variable as the end value.
        /// </summary>
        private static readonly Regex regex_for_begin4 = new Regex(@"<!--\s*#for\s*\$([a-zA-Z_][\w.]*)\s*=\s*(\d+)\s*to\s*\$([a-zA-Z_][\w.\(\)]*)\s*step\s*(\d+)\s*-->", RegexOptions.IgnoreCase | RegexOptions.Multiline);
        private static readonly Regex regex_for_end = new Regex(@"<!--\s*#\/\s*for\s*-->", RegexOptions.IgnoreCase | RegexOptions.Multiline);
        private const string tempDot = "{maxdot:816a47f1-507f-4a41-9715-be059d512d1a}";
        /// <summary>
        /// Format string for the Integer declaration of a for variable; {0} is the variable name.
        /// </summary>
        private const string tempDim = "<% Dim {0} As Integer %>";
        /// <summary>
        /// Format string for the VB For header; {0} to {3} are filled from groups 1 to 4 of a for
        /// match.
        /// </summary>
        private const string tempFor = "<% For {0}={1} To {2} Step {3} %>";

        /// <summary>
        /// "#loop $collection $item" form: group 1 is the collection and group 2 the item variable.
        /// </summary>
        private static readonly Regex regex_loop_begin = new Regex(@"<!--\s*#loop\s*\$([a-zA-Z_][\w.\(\)]*)\s*\$([a-zA-Z_][\w.]*)\s*-->", RegexOptions.IgnoreCase | RegexOptions.Multiline);
        private static readonly Regex regex_loop_begin2 = new Regex(@"<!--\s*#loop\s*\{\s*\$([^{}]*)\s*}\s*\$([a-zA-Z_][\w.]*)\s*-->", RegexOptions.IgnoreCase | RegexOptions.Multiline);
        /// <summary>
        /// Bracketed "[loop $item in $collection]" form, whose groups are in the reverse order;
        /// ReplaceReg swaps the group references to match.
        /// </summary>
        private static readonly Regex regex_loop_begin_v40 = new Regex(@"<!--\s*\[\s*loop\s*\$([a-zA-Z_][\w.\(\)]*)\s*in\s*\$([a-zA-Z_][\w.]*)\s*\]\s*-->", RegexOptions.IgnoreCase | RegexOptions.Multiline);
        /// <summary>
        /// A single closing pattern serves both the "#/loop" and the "[/loop]" syntax.
        /// </summary>
        private static readonly Regex regex_loop_end = new Regex(@"<!--\s*(#|\[)\/\s*loop\s*\]?\s*-->", RegexOptions.IgnoreCase | RegexOptions.Multiline);
        /// <summary>
        /// "#break for" becomes "Exit for", so the captured word has to be a VB loop keyword.
        /// </summary>
        private static readonly Regex regex_break = new Regex(@"<!--\s*#break\s*([a-zA-Z_]+)\s*-->", RegexOptions.IgnoreCase | RegexOptions.Multiline);

        /// <summary>
        /// Accepts both "#if cond" and "[if cond]"; group 2 is the condition, and it is matched
        /// lazily so that the optional "]" and the closing "--&gt;" are left out of it.
        /// </summary>
        private static readonly Regex regex_if_begin = new Regex(@"<!--\s*(#|\[)\s*if\s+(.+?)\s*\]?\s*-->", RegexOptions.IgnoreCase | RegexOptions.Multiline);

        private static readonly Regex regex_if_else = new Regex(@"<!--\s*(#|\[)\s*else\s*\]?\s*-->", RegexOptions.IgnoreCase | RegexOptions.Multiline);
        private static readonly Regex regex_if_elseif = new Regex(@"<!--\s*(#|\[)\s*else\s+if\s+(.+?)\s*\]?\s*-->", RegexOptions.IgnoreCase | RegexOptions.Multiline);
        private static readonly Regex regex_if_end = new Regex(@"<!--\s*(#|\[)\s*\/\s*if\s*\]?\s*-->", RegexOptions.IgnoreCase | RegexOptions.Multiline);

        /// <summary>
        /// Matches one outermost ajaxpanel block. Inside content, each nested opening tag pushes
        /// the balancing group n and each closing tag pops it, and (?(n)(?!)) fails unless they
        /// balance, so the match ends at the closing tag that pairs with the outer opening tag. The
        /// param group holds the attribute text and content holds the inner HTML.
        /// </summary>
        private static readonly Regex regex_ajaxPanel =
            new Regex(@"<!--\x20*\#\x20*ajaxpanel(?<param>(?>\x20+[\w]+\x20*=\x20*(?>(?>""[^""\\\r\n]*(?:\\.[^""\\\r\n]*)*"")|(?>'[^'\\\r\n]*(?:\\.[^'\\\r\n]*)*')|[\w]+))*)\x20*-->(?<content>(?><!--\x20*\#\x20*ajaxpanel(?>\x20+[\w]+\x20*=\x20*(?>(?>""[^""\\\r\n]*(?:\\.[^""\\\r\n]*)*"")|(?>'[^'\\\r\n]*(?:\\.[^'\\\r\n]*)*')|[\w]+))*\x20*-->(?<n>)|<!--\x20*\#\x20*/ajaxpanel\x20*-->(?<-n>)|(?!<!--\x20*\#\x20*ajaxpanel(?>\x20+[\w]+\x20*=\x20*(?>(?>""[^""\\\r\n]*(?:\\.[^""\\\r\n]*)*"")|(?>'[^'\\\r\n]*(?:\\.[^'\\\r\n]*)*')|[\w]+))*\x20*-->|<!--\x20*\#\x20*/ajaxpanel\x20*-->).)*)(?(n)(?!))<!--\x20*\#\x20*/ajaxpanel\x20*-->", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private const string GN_AJAXPANEL_PARAM = "param";
        private const string GN_AJAXPANEL_CONTENT = "content";
        private const string REGEX_PARSE_AJAXPANEL = "<!--\\x20*\\#\\x20*ajaxpanel(?<param>(?>\\x20+[\\w]+\\x20*=\\x20*(?>(?>\"[^\"\\\\\r\n]*(?:\\\\.[^\"\\\\\r\n]*)*\")|(?>'[^'\\\\\r\n]*(?:\\\\.[^'\\\\\r\n]*)*')|[\\w]+))*)\\x20*-->(?<content>(?><!--\\x20*\\#\\x20*ajaxpanel(?>\\x20+[\\w]+\\x20*=\\x20*(?>(?>\"[^\"\\\\\r\n]*(?:\\\\.[^\"\\\\\r\n]*)*\")|(?>'[^'\\\\\r\n]*(?:\\\\.[^'\\\\\r\n]*)*')|[\\w]+))*\\x20*-->(?<n>)|<!--\\x20*\\#\\x20*/ajaxpanel\\x20*-->(?<-n>)|(?!<!--\\x20*\\#\\x20*ajaxpanel(?>\\x20+[\\w]+\\x20*=\\x20*(?>(?>\"[^\"\\\\\r\n]*(?:\\\\.[^\"\\\\\r\n]*)*\")|(?>'[^'\\\\\r\n]*(?:\\\\.[^'\\\\\r\n]*)*')|[\\w]+))*\\x20*-->|<!--\\x20*\\#\\x20*/ajaxpanel\\x20*-->).)*)(?(n)(?!))<!--\\x20*\\#\\x20*/ajaxpanel\\x20*-->";
        /// <summary>
        /// Numbers panels that have no id attribute, giving "__max_0", "__max_1" and so on;
        /// FormatSkin resets it for each page.
        /// </summary>
        private int ajaxCounter = 0;

        /// <summary>
        /// Finds name="value" or name='value' pairs; quoted strings that stand alone are consumed
        /// by the first two alternatives without a name. Only quoted values produce a pair, so an
        /// unquoted value such as id=x is not picked up here.
        /// </summary>
        private static readonly Regex regex_param = new Regex(@"(?>""[^""\\\r\n]*(?:\\.[^""\\\r\n]*)*"")|(?>'[^'\\\r\n]*(?:\\.[^'\\\r\n]*)*')|(?<name>[\w]+)\x20*=\x20*(?>""(?<value>[^""\\\r\n]*(?:\\.[^""\\\r\n]*)*)""|'(?<value>[^'\\\r\n]*(?:\\.[^'\\\r\n]*)*)')", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private const string REGEX_PARSE_PARAM = "(?>\"[^\"\\\\\r\n]*(?:\\\\.[^\"\\\\\r\n]*)*\")|(?>'[^'\\\\\r\n]*(?:\\\\.[^'\\\\\r\n]*)*')|(?<name>[\\w]+)\\x20*=\\x20*(?>\"(?<value>[^\"\\\\\r\n]*(?:\\\\.[^\"\\\\\r\n]*)*)\"|'(?<value>[^'\\\\\r\n]*(?:\\\\.[^'\\\\\r\n]*)*)')";
        const string GN_PARAM_NAME = "name";

        const string GN_PARAM_VALUE = "value";
        private static readonly Regex regex_resources = new Regex(@"({)?\s*\$resources\s*(})?", RegexOptions.IgnoreCase | RegexOptions.Multiline);
        private static readonly Regex regex_images = new Regex(@"({)?\s*\$images\s*(})?", RegexOptions.IgnoreCase | RegexOptions.Multiline);
        private static readonly Regex regex_skin = new Regex(@"({)?\s*\$skin\s*(})?", RegexOptions.IgnoreCase | RegexOptions.Multiline);
        /// <summary>
        /// Must be applied before regex_skin, because "$skin" would otherwise match the start of
        /// "$skin_str" and leave "_str" behind.
        /// </summary>
        private static readonly Regex regex_skin_str = new Regex(@"\$skin_str", RegexOptions.IgnoreCase | RegexOptions.Multiline);

        private static readonly Regex regex_vcode = new Regex(@"<!--\s*#vcode\s*action=""([\da-zA-Z._-]*?)""\s*-->",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>
        /// The formatter tags accept optional surrounding braces; group 2 is the variable path, for
        /// example "{$html:post.Title}" gives "post.Title".
        /// </summary>
        private static readonly Regex regex_htmlEncodeVar = new Regex(@"({\s*)?\$html:([a-zA-Z_][\w.]*)(\s*})?", RegexOptions.IgnoreCase);
        private static readonly Regex regex_ipFormatVar = new Regex(@"({\s*)?\$ip:([a-zA-Z_][\w.]*)(\s*})?", RegexOptions.IgnoreCase);
        private static readonly Regex regex_sizeFormatVar = new Regex(@"({\s*)?\$size:([a-zA-Z_][\w.]*)(\s*})?", RegexOptions.IgnoreCase);
        private static readonly Regex regex_moneyFormatVar = new Regex(@"({\s*)?\$money:([a-zA-Z_][\w.]*)(\s*})?", RegexOptions.IgnoreCase);
        private static readonly Regex regex_dateFormatVar = new Regex(@"({\s*)?\$date:([a-zA-Z_][\w.]*)(\s*})?", RegexOptions.IgnoreCase);
        private static readonly Regex regex_timeFormatVar = new Regex(@"({\s*)?\$time:([a-zA-Z_][\w.]*)(\s*})?", RegexOptions.IgnoreCase);
        private static readonly Regex regex_datetimeFormatVar = new Regex(@"({\s*)?\$datetime:([a-zA-Z_][\w.]*)(\s*})?", RegexOptions.IgnoreCase);
        /// <summary>
        /// Braced link form that may contain parentheses and quotes; it runs before
        /// regex_linkFormatVar2 so that the call form is consumed first.
        /// </summary>
        private static readonly Regex regex_linkFormatVar = new Regex(@"{\s*\$link:([a-zA-Z_()""\.]*)\s*}", RegexOptions.IgnoreCase);
        private static readonly Regex regex_linkFormatVar2 = new Regex(@"({\s*)?\$link:([a-zA-Z_][\w.]*)(\s*})?", RegexOptions.IgnoreCase);
        /// <summary>
        /// "$max-20:title" gives group 2 "20" and group 3 "title", which is then emitted as
        /// CutString(title, 20).
        /// </summary>
        private static readonly Regex regex_maxFormatVar = new Regex(@"({\s*)?\$max-(\d+):([a-zA-Z_][\w.]*)(\s*})?", RegexOptions.IgnoreCase);

        /// <summary>
        /// Matches "{$expr}". Inside the expression, braces are allowed only as "{digits}" pairs
        /// such as "{0}", which are balanced through group n, so "{$a{0}b}" yields the content
        /// "a{0}b".
        /// </summary>
        private static readonly Regex regex_var1 =
            new Regex(@"{ *\$(?<content>(?>{\d+(?<n>)|(?<=\d)}(?<-n>)|(?!{|}).)*(?(n)(?!)))}", RegexOptions.Singleline);

        /// <summary>
        /// Bare "$name.path" variable; it is applied last among the variable forms because it would
        /// also match the start of every other $ tag.
        /// </summary>
        private static readonly Regex regex_var2 = new Regex(@"\$([a-zA-Z_][\w.]*)", RegexOptions.Singleline);

        /// <summary>
        /// "{= $expr}" output form; ReplaceReg turns \" inside it into "" (the VB escaped quote),
        /// so {=$F(\"a\")} becomes &lt;%=F(""a"")%&gt;.
        /// </summary>
        private static readonly Regex regex_var3 =
            new Regex(@"{= *\$(?<content>(?>{\d+(?<n>)|(?<=\d)}(?<-n>)|(?!{|}).)*(?(n)(?!)))}", RegexOptions.Singleline);

        /// <summary>
        /// "{% ... %}" code block; its character class limits which characters the statement may
        /// contain.
        /// </summary>
        private static readonly Regex regex_code = new Regex(@"{%\s*([\?:$<>=/\*\(\)\""\{},.\[\]""a-zA-Z\d\s]+)\s*%}", RegexOptions.Singleline);
        /// <summary>
        /// Groups: 1 is the select opening tag without its "&gt;", 2 is the inner HTML and 3 is the
        /// closing tag.
        /// </summary>
        private static readonly Regex regex_select = new Regex(@"(<select\s+[^<>]*?)>(.*?)(</select>)", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>
        /// ValidateCode block with an id: group 1 is the action type, group 2 the id and group 3
        /// the inner HTML; the form without an id shifts the inner HTML to group 2.
        /// </summary>
        private static readonly Regex regex_ValidateCodeContentWithID = new Regex(@"<!--\s*\[ValidateCode\s*actionType\s*=\s*""([a-zA-Z]+)""\s*id\s*=\s*""([a-zA-Z\d_]*)""\s*\]\s*-->(?is)(.*?|\s*?)<!--\s*\[/ValidateCode\]\s*-->", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex regex_ValidateCodeContent = new Regex(@"<!--\s*\[ValidateCode\s*actionType\s*=\s*""([a-zA-Z]+)""\s*\]\s*-->(?is)(.*?|\s*?)<!--\s*\[/ValidateCode\]\s*-->", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>
        /// Reset to 0 by FormatSkin; getLoopCounter counts it from 1 up to 65000 and then wraps
        /// back to 1.
        /// </summary>
        private int loopCounter;
        /// <summary>
        /// Dim declarations collected by ReplaceFor; FormatSkin writes them in front of the page,
        /// so each for variable is declared once for the whole page.
        /// </summary>
        private List<string> dimStrings = new List<string>();
        private int getLoopCounter()
        {
            if (loopCounter < 65000)
                loopCounter++;
            else
                loopCounter = 1;
            return loopCounter;
        }

       /// <summary>
       /// Because the counters and dimStrings belong to the instance, one call must finish before
       /// the next call on the same instance begins.
       /// </summary>
       internal string FormatSkin(string skinContent, string themeID, TemplateFile templateFile)
        {
            loopCounter = 0;
            ajaxCounter = 0;
            dimStrings.Clear();
            // Resolves the skin for themeID; it is passed to ReplaceReg together with the file
            // path.
            Skin theme = TemplateManager.GetSkin(themeID);
            string content = skinContent;
            // Built now but added at the very end, so that it comes before the Dim lines.
            string pageDirective = "<%@ Page Language=\"VB\" Inherits=\"" + templateFile.CodeFileInherits + "\" %>";
            // The SubmitFillUsers call is placed in front before the tags are converted, so it
            // runs first in the generated page.
            content = "\r\n<%\r\nSubmitFillUsers()\r\n%>" + content;
            content = ReplaceReg(templateFile.FilePath, theme, content, templateFile);
            // Runs after ReplaceReg, so the scripts and styles it gathers already contain the
            // converted <% %> output.
            content = ReplaceAutoOptimize(content);
            // On ajax requests this clears whatever was buffered after the last panel flush, so
            // output written after the flushed panel fragments is not sent.
            content += "<% If IsAjax Then\r\n    Response.ClearContent()\r\nEnd If %>";
            // Every Dim string is placed before all other content, including the SubmitFillUsers
            // block.
            if (dimStrings != null)
            {
                StringBuilder sbDim = new StringBuilder();
                foreach (string item in dimStrings)
                {
                    sbDim.Append(item);
                }
                content = sbDim.ToString() + content;
            }
            // Every occurrence of the placeholder, including any that was already in the template
            // text, becomes a single "$".
            content = pageDirective + content.Replace(transferredStr1, "$");
            return content;
        }

        /// <summary>
        /// The order of the steps matters: escaping comes first, select handling has to see the raw
        /// #loop and #if tags, the formatter tags have to run before the bare-variable pattern, and
        /// the ajaxpanel conversion comes last so that it wraps content that is already converted.
        /// </summary>
        private string ReplaceReg(string filePath, Skin theme, string content, TemplateFile templateFile)
        {
            // Hides "$$" so that none of the $ patterns below can match it.
            content = regex_transferredStr1.Replace(content, transferredStr1);
            // Runs before the loop and if conversion because ReplaceSelete looks for the raw #loop
            // and #if tags inside each select.
            content = regex_select.Replace(content, new MatchEvaluator(ReplaceSelete));
            content = ReplaceValidateCode(content);
            // Example: "<!-- #for $i = 1 to $count step 2 -->" becomes "<% i = 0 %><% For i=1 To
            // count Step 2 %>", and "<% Dim i As Integer %>" is collected.
            content = ReplaceFor(content);

            // LoopIndex is set to 0 before each For Each and incremented just before Next, so
            // inside the body it is the zero-based position; "<!-- #loop $list $item -->" becomes
            // "For Each item In list".
            content = regex_loop_begin.Replace(content, "<% LoopIndex = 0 %><% For Each $2 In $1 %>");
            content = regex_loop_begin2.Replace(content, "<% LoopIndex = 0 %><% For Each $2 In $1 %>");
            // The group references are swapped here because the v40 syntax names the item before
            // the collection.
            content = regex_loop_begin_v40.Replace(content, "<% LoopIndex = 0 %><% For Each $1 In $2 %>");
            // Both closing syntaxes produce the same increment-and-Next pair.
            content = regex_loop_end.Replace(content, "<% LoopIndex = LoopIndex + 1 %><% Next %>");
            // Example: "<!-- #break for -->" becomes "<% Exit for %>".
            content = regex_break.Replace(content, " <% Exit $1 %>");
            // Each if tag is cleaned before the conversion: outside quoted strings "$" is removed
            // and ==, || and && become =, Or and And. For example "<!-- #if $a == 1 && $b -->"
            // gives "<% If a = 1  And  b Then %>".
            MatchCollection matchs = regex_if_begin.Matches(content);
            foreach (Match m in matchs)
            {
                content = content.Replace(m.Value, CleanStr(m.Value));
            }
            content = regex_if_begin.Replace(content, "<% If $2 Then %>");
            matchs = regex_if_elseif.Matches(content);
            foreach (Match m in matchs)
            {
                content = content.Replace(m.Value, CleanStr(m.Value));
            }
            content = regex_if_elseif.Replace(content, "<% Else If $2 Then %>");
            content = regex_if_else.Replace(content, "<% Else %>");
            content = regex_if_end.Replace(content, "<% End If %>");
            //替换Url标签
            content = QuanoMex.quadeVia.RegExp.RegexBase<QuanoMex.quadeVia.RegExp.TemplateTagUrlRegex>.Instance.Replace(content, ReplaceUrl);
            // Images are handled before the skin replacements; "$images" and "{$images}" both
            // become the skin path followed by "/images".
            content = regex_images.Replace(content, "<%= Skin + \"/images\" %>");
            // Produces a string concatenation, so it is meant to appear inside a quoted VB string
            // in generated code.
            content = regex_skin_str.Replace(content, "\" + Skin + \"");
            content = regex_skin.Replace(content, "<%= Skin %>");
            // All formatter tags are converted here, before regex_var2, which would otherwise turn
            // "$html:x" into a plain output of "html" and leave ":x" as text.
            content = regex_htmlEncodeVar.Replace(content, "<%= CommonUtil.HtmlEncode($2) %>");
            content = regex_ipFormatVar.Replace(content, "<%= CommonUtil.FormatIP($2, AllowViewIPFields) %>");
            content = regex_sizeFormatVar.Replace(content, "<%= CommonUtil.FormatSize($2) %>");
            content = regex_moneyFormatVar.Replace(content, "<%= CommonUtil.FormatMoney($2) %>");
            content = regex_dateFormatVar.Replace(content, "<%= $2.ToString(DateFormatString) %>");
            content = regex_timeFormatVar.Replace(content, "<%= $2.ToString(TimeFormatString) %>");
            content = regex_datetimeFormatVar.Replace(content, "<%=OutputFriendlyDateTime($2)%>");
            // The braced call form first, then the plain variable form of the link tag.
            content = regex_linkFormatVar.Replace(content, "<%= GetFormatLink($1)%>");
            content = regex_linkFormatVar2.Replace(content, "<%= GetFormatLink($2)%>");
            // The length is group 2 and the variable is group 3, passed in the order
            // CutString(variable, length).
            content = regex_maxFormatVar.Replace(content, "<%= Bbs3Globals.CutString($3, $2) %>");
            // Deletes the "$url:" prefix, so "$url:home" turns into the plain text "home" and no
            // longer matches any variable pattern.
            content = ClearV3Url(content);
            // Example: "{% If $a > 1 %}" becomes "<% If a > 1 %>".
            content = regex_code.Replace(content, ReplaceCode);
            // The "{=" form is converted before regex_var2 would strip the "$" out of its
            // expression; content.Replace changes every identical occurrence at once.
            MatchCollection mc = regex_var3.Matches(content);
            foreach (Match m in mc)
            {
                content = content.Replace(m.Value, "<%=" + m.Groups[1].Value.Replace("\\\"", "\"\"") + "%>");
            }
            // Also converts the "{$_Url_Before}" and "{$_Url_After}" markers that ReplaceUrl
            // inserted into "<%=_Url_Before%>" and "<%=_Url_After%>".
            content = regex_var1.Replace(content, "<%=$1%>");
            // Whatever $ variables remain after the braced forms, such as "$user.Name", become
            // "<%=user.Name%>".
            content = regex_var2.Replace(content, "<%=$1%>");
            // OnMatchAjaxPanel handles nested panels itself, so this pass replaces only the
            // outermost panels.
            content = regex_ajaxPanel.Replace(content, OnMatchAjaxPanel);

            // Every occurrence of the tempDot marker that is left in the text is turned into a
            // dot.
            content = content.Replace(tempDot, ".");
            return content;
        }

        /// <summary>
        /// Wraps the group 1 text of the URL tag between two variable markers that regex_var1
        /// converts later in ReplaceReg.
        /// </summary>
        private string ReplaceUrl(Match match)
        {
            return "{$_Url_Before}" + match.Groups[1].Value + "{$_Url_After}";
        }

        //替换For标签
        private string ReplaceFor(string content)
        {
            // The five tag forms are applied one after another; each pass gets its matches from
            // the content as the previous pass left it.
            MatchCollection mc = regex_for_begin1.Matches(content);
            content = ReplaceFor(content, mc);
            mc = regex_for_begin2.Matches(content);
            content = ReplaceFor(content, mc);
            mc = regex_for_begin5.Matches(content);
            content = ReplaceFor(content, mc);
            mc = regex_for_begin3.Matches(content);
            content = ReplaceFor(content, mc);
            mc = regex_for_begin4.Matches(content);
            content = ReplaceFor(content, mc);
            // All closing for tags become Next, whatever the form of the opening tag.
            content = regex_for_end.Replace(content, "<% Next %>");
            return content;
        }

        /// <summary>
        /// The matches come from the content before this loop changes it; content.Replace replaces
        /// every identical tag in one step, so a repeated tag finds nothing left to replace.
        /// </summary>
        private string ReplaceFor(string content, MatchCollection mc)
        {
            foreach (Match m in mc)
            {
                // If the template text already contains this exact Dim line for the variable, no
                // declaration is collected; otherwise one is added to dimStrings once.
                if (content.Contains(string.Format(tempDim, m.Groups[1].Value)))
                {
                    content = content.Replace(m.Value, "<% " + m.Groups[1].Value + " = 0 %>" + string.Format(tempFor, m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value, m.Groups[4].Value));
                }
                else
                {
                    // dimStrings.Contains keeps the declaration single when the same variable is
                    // used by several for tags.
                    string temp = string.Format(tempDim, m.Groups[1].Value);
                    if (!dimStrings.Contains(temp))
                    {
                        dimStrings.Add(temp);
                    }
                    content = content.Replace(m.Value, "<% " + m.Groups[1].Value + " = 0 %>" + string.Format(tempFor, m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value, m.Groups[4].Value));
                }
            }
            return content;
        }
        //替换Vcode控件
        private string ReplaceValidateCode(string content)
        {
            // Blocks with an id are processed first; blocks without one are handled by the second
            // pattern.
            MatchCollection mc = regex_ValidateCodeContentWithID.Matches(content);
            if (mc.Count > 0)
                content = ReplaceValidateCode(content, mc, true);
            mc = regex_ValidateCodeContent.Matches(content);
            if (mc.Count > 0)
                content = ReplaceValidateCode(content, mc, false);
            return content;
        }

        /// <summary>
        /// For blocks without an id, the id stays an empty string and is passed as "" to the
        /// generated input name and image URL calls.
        /// </summary>
        private string ReplaceValidateCode(string content, MatchCollection ms, bool hasID)
        {
            foreach (Match m in ms)
            {
                string actionType = m.Groups[1].Value;
                string matchStr = m.Groups[0].Value;
                string id = string.Empty;
                string innerHtml;
                if (!hasID)
                {
                    innerHtml = m.Groups[2].Value;
                }
                else
                {
                    id = m.Groups[2].Value.Trim();
                    innerHtml = m.Groups[3].Value;
                }
                // The inner HTML is shown only if the action has a validate code and its type is
                // found; it can then use validateCodeTip, validateCodeInputName and
                // validateCodeImageUrl, which the wrapper declares.
                innerHtml = "\r\n<% IF ValidateCodeManager.HasValidateCode(\"" + actionType + "\") THEN\r\n" +
                            "        Dim VcodeType AS QuanoMex.quadeVia.ValidateCodes.ValidateCodeType \r\n" +
                            "        VcodeType = ValidateCodeManager.GetValidateCodeTypeByAction(\"" + actionType + "\")\r\n" +
                            "        IF NOT VcodeType IS Nothing THEN\r\n" +
                            "            Dim validateCodeTip As String\r\n" +
                            "            Dim validateCodeInputName As String\r\n" +
                            "            Dim validateCodeImageUrl As String\r\n" +
                            "            validateCodeTip = VcodeType.Tip\r\n" +
                            "            validateCodeInputName = string.Format(Consts.ValidateCode_InputName, \"" + actionType + "\", \"" + id + "\")\r\n" +
                            "            validateCodeImageUrl = ValidateCodeManager.GetValidateCodeImageUrl(\"" + actionType + "\", false,\"" + id + "\")\r\n" +
                            "%>" + innerHtml +
                            "<%\r\n        END IF\r\nEND IF%>\r\n";

                // Replaces every identical copy of the block with the same wrapper.
                content = content.Replace(matchStr, innerHtml);
            }
            return content;
        }


        /// <summary>
        /// Takes scripts and styles out of AutoOptimize blocks, removes the blocks, and inserts
        /// combined tags before &lt;/head&gt; and &lt;/body&gt;. Plain blocks send inline JS to a
        /// window load handler; the onload, head and foot modes choose where their inline JS and
        /// CSS go, and script src tags always go to the head. A block with any other mode is left
        /// in place.
        /// </summary>
        private string ReplaceAutoOptimize(string content)
        {
            StringBuilder sbTempJsSrc = new StringBuilder();
            StringBuilder sbTempCssSrc = new StringBuilder();
            StringBuilder sbTempJs = new StringBuilder();
            StringBuilder sbTempHeadJs = new StringBuilder();
            StringBuilder sbTempFootJs = new StringBuilder();
            StringBuilder sbTempCss = new StringBuilder();
            StringBuilder sbTempFootCss = new StringBuilder();
            string jsSrcTemp = "<script type=\"text/javascript\" src=\"{0}\"></script>";
            string cssSrcTemp = "<link href=\"{0}\" type=\"text/css\" rel=\"stylesheet\" />";
            // The matches are taken before the blocks are removed, so every block body can still
            // be read afterwards.
            MatchCollection mc = regex_AutoOptimize1.Matches(content);
            foreach (Match m in mc)
            {
                // A single call removes all plain blocks; the later iterations find none left and
                // leave content unchanged.
                content = regex_AutoOptimize1.Replace(content, "");
                MatchCollection srcMc = regex_jsSrc.Matches(m.Groups[1].Value);
                foreach (Match srcM in srcMc)
                {
                    sbTempJsSrc.Append("\r\n" + string.Format(jsSrcTemp, srcM.Groups[1].Value));
                }
                srcMc = regex_cssSrc.Matches(m.Groups[1].Value);
                foreach (Match srcM in srcMc)
                {
                    sbTempCssSrc.Append("\r\n" + string.Format(cssSrcTemp, srcM.Groups[1].Value));
                }
                srcMc = regex_JS.Matches(m.Groups[1].Value);
                foreach (Match srcM in srcMc)
                {
                    sbTempJs.Append(srcM.Groups[1].Value);
                }
                srcMc = regex_CSS.Matches(m.Groups[1].Value);
                foreach (Match srcM in srcMc)
                {
                    sbTempCss.Append(srcM.Groups[1].Value);
                }
            }

            // Blocks with a mode are removed one at a time with content.Replace after their parts
            // have been gathered.
            mc = regex_AutoOptimize2.Matches(content);
            foreach (Match m in mc)
            {
                #region onload

                // The onload mode takes inline JS and script src tags only; any CSS in the block
                // is removed along with the block.
                if (m.Groups[1].Value.ToLower() == "onload")
                {
                    MatchCollection innerMc = regex_JS.Matches(m.Groups[2].Value);
                    foreach (Match im in innerMc)
                    {
                        sbTempJs.Append(im.Groups[1].Value);
                    }
                    innerMc = regex_jsSrc.Matches(m.Groups[2].Value);
                    foreach (Match im in innerMc)
                    {
                        sbTempJsSrc.Append("\r\n" + string.Format(jsSrcTemp, im.Groups[1].Value));
                    }
                    content = content.Replace(m.Value, "");
                }

                #endregion

                #region head

                else if (m.Groups[1].Value.ToLower() == "head")
                {
                    MatchCollection innerMc = regex_JS.Matches(m.Groups[2].Value);
                    foreach (Match im in innerMc)
                    {
                        sbTempHeadJs.Append(im.Groups[1].Value);
                    }
                    innerMc = regex_jsSrc.Matches(m.Groups[2].Value);
                    foreach (Match im in innerMc)
                    {
                        sbTempJsSrc.Append("\r\n" + string.Format(jsSrcTemp, im.Groups[1].Value));
                    }
                    innerMc = regex_cssSrc.Matches(m.Groups[2].Value);
                    foreach (Match im in innerMc)
                    {
                        sbTempCssSrc.Append("\r\n" + string.Format(cssSrcTemp, im.Groups[1].Value));
                    }
                    innerMc = regex_CSS.Matches(m.Groups[2].Value);
                    foreach (Match im in innerMc)
                    {
                        sbTempCss.Append(im.Groups[1].Value);
                    }
                    content = content.Replace(m.Value, "");
                }

                #endregion

                #region foot

                else if (m.Groups[1].Value.ToLower() == "foot")
                {
                    // The foot mode collects inline JS and CSS for the end of the body, while its
                    // script src tags still go to the head.
                    MatchCollection innerMc = regex_JS.Matches(m.Groups[2].Value);
                    foreach (Match im in innerMc)
                    {
                        sbTempFootJs.Append(im.Groups[1].Value);
                    }
                    innerMc = regex_jsSrc.Matches(m.Groups[2].Value);
                    foreach (Match im in innerMc)
                    {
                        sbTempJsSrc.Append("\r\n" + string.Format(jsSrcTemp, im.Groups[1].Value));
                    }
                    innerMc = regex_CSS.Matches(m.Groups[2].Value);
                    foreach (Match im in innerMc)
                    {
                        sbTempFootCss.Append(im.Groups[1].Value);
                    }
                    content = content.Replace(m.Value, "");
                }

                #endregion
            }

            #region apply head
            // Head order: stylesheet links, script src tags, one combined style element, then one
            // script with head code followed by the load handler.
            StringBuilder sbTemp = new StringBuilder();
            if (sbTempCssSrc.Length > 0)
            {
                sbTemp.Append(sbTempCssSrc.ToString());
            }
            if (sbTempJsSrc.Length > 0)
            {
                sbTemp.Append(sbTempJsSrc.ToString());
            }
            if (sbTempCss.Length > 0)
            {
                sbTemp.Append("\r\n<style type=\"text/css\">");
                sbTemp.Append(sbTempCss.ToString());
                sbTemp.Append("</style>");
            }
            // A single script element holds both the head JS and the load-handler JS.
            if (sbTempJs.Length + sbTempHeadJs.Length > 0)
            {
                sbTemp.Append("\r\n<script type=\"text/javascript\">");
                if (sbTempHeadJs.Length > 0)
                {
                    sbTemp.Append(sbTempHeadJs.ToString());
                }
                if (sbTempJs.Length > 0)
                {
                    // All collected onload fragments run inside one load handler, one after
                    // another in the order they were gathered.
                    sbTemp.Append("\r\nEvents.AttachEvent(window, 'load', function () { " + sbTempJs.ToString() + " });\r\n");
                }
                sbTemp.Append("</script>");
            }
            if (sbTemp.Length > 0)
            {
                // Insertion needs "</head>" at an index above 0; if the tag is missing or at
                // position 0, nothing is inserted.
                int insertIndex = content.IndexOf("</head>", StringComparison.CurrentCultureIgnoreCase);
                if (insertIndex > 0)
                {
                    content = content.Insert(insertIndex, sbTemp.ToString() + "\r\n");
                }
            }
            #endregion


            #region apply foot
            // The foot content follows the same rule and is inserted just before the first
            // "</body>".
            sbTemp = new StringBuilder();
            if (sbTempFootJs.Length > 0)
            {
                sbTemp.Append("\r\n<script type=\"text/javascript\">" + sbTempFootJs.ToString() + "</script>");
            }
            if (sbTempFootCss.Length > 0)
            {
                sbTemp.Append("\r\n<style type=\"text/css\">");
                sbTemp.Append(sbTempFootCss.ToString());
                sbTemp.Append("</style>");
            }
            if (sbTemp.Length > 0)
            {
                int insertIndex = content.IndexOf("</body>", StringComparison.CurrentCultureIgnoreCase);
                if (insertIndex > 0)
                {
                    content = content.Insert(insertIndex, sbTemp.ToString() + "\r\n");
                }
            }
            #endregion
            return content;
        }

        /// <summary>
        /// 替换ajaxPanel匹配
        /// </summary>
        private string OnMatchAjaxPanel(Match match)
        {
            // Returns the match unchanged when the param group did not take part.
            if (!match.Groups[GN_AJAXPANEL_PARAM].Success)
                return match.Value;

            string param = match.Groups[GN_AJAXPANEL_PARAM].Value;
            string panelId = null;
            bool ajaxOnly = false;
            bool fullNameOnly = false;
            string outputTag = null;
            string htmlAttribute = string.Empty;
            string pname, pvalue;

            // Recognised names are compared without regard to case; any other name=value pair is
            // copied into the emitted tag as an HTML attribute.
            foreach (Match m in regex_param.Matches(param))
            {
                pname = m.Groups[GN_PARAM_NAME].Value;
                pvalue = m.Groups[GN_PARAM_VALUE].Value;
                switch (pname.ToLower())
                {
                    case "id":
                        // The id is lowercased, so "List" and "list" both give "ajaxpanel_list".
                        panelId = pvalue.ToLower();
                        break;
                    case "ajaxonly":
                        ajaxOnly = string.Compare(pvalue, "true", true) == 0;
                        break;
                    case "fullnameonly":
                        fullNameOnly = string.Compare(pvalue, "true", true) == 0;
                        break;
                    case "layout":
                        outputTag = pvalue.ToLower();
                        break;
                    default:
                        htmlAttribute += " " + pname + "=\"" + pvalue + "\"";
                        break;
                }
            }

            // Panels without an id are numbered in the order this method reaches them, so an outer
            // panel gets its number before the panels nested inside it.
            if (string.IsNullOrEmpty(panelId))
            {
                panelId = "__max_" + ajaxCounter;
                ajaxCounter++;
            }


            // Without a layout parameter the wrapper element is a div.
            if (outputTag == null)
                outputTag = "div";

            string content = match.Groups[GN_AJAXPANEL_CONTENT].Value;
            // The output is built as a format string: {0} is the panel id and {1} is the processed
            // inner content.
            StringBuilder outputStr = new StringBuilder();
            outputStr.Append("<");
            outputStr.Append(outputTag);
            outputStr.Append(" id=\"ajaxpanel_{0}\"");
            // The braces in user attributes are doubled so that string.Format keeps them literal;
            // style="a{b}" is written as "a{{b}}" and comes out as "a{b}" again.
            outputStr.Append(htmlAttribute.Replace("{", "{{").Replace("}", "}}"));
            outputStr.Append(">");

            // With fullnameonly, only a request that names this panel matches; otherwise the "*"
            // id also selects it.
            if (fullNameOnly)
                outputStr.AppendLine("<% If IsAjax And AjaxPanelIds.Contains(\"{0}\") Then");
            else
                outputStr.AppendLine("<% If IsAjax And (AjaxPanelIds.Contains(\"{0}\") Or AjaxPanelIds.Contains(\"*\")) Then");
            // On a matching ajax request the buffer is cleared and the AjaxSpliter value and "id|"
            // are written ahead of the panel content.
            outputStr.AppendLine("Response.ClearContent()\r\nResponse.Write(AjaxSpliter)\r\nResponse.Write(\"{0}|\")");

            // With ajaxonly, the content is inside the If and appears only in ajax responses for
            // this panel; otherwise the If is closed, the content always renders, and a second If
            // is opened so that the flush happens only on matching requests.
            if (ajaxOnly)
                outputStr.AppendLine("%>{1}<%");
            else if (fullNameOnly)
                outputStr.AppendLine("End If %>{1}<%If IsAjax And AjaxPanelIds.Contains(\"{0}\") Then");
            else
                outputStr.AppendLine("End If %>{1}<%If IsAjax And (AjaxPanelIds.Contains(\"{0}\")  Or AjaxPanelIds.Contains(\"*\")) Then");

            // After the content, matching ajax requests flush the output, and the wrapper element
            // is then closed.
            outputStr.Append("Response.Flush()\r\nEnd If %></");
            outputStr.Append(outputTag);
            outputStr.Append(">");
            // The inner content is passed through the same regex and callback, so nested panels
            // are converted recursively before being placed into {1}.
            return string.Format(
                outputStr.ToString(),
                panelId,
                regex_ajaxPanel.Replace(content, OnMatchAjaxPanel));
        }

        private string ReplaceCode(Match m)
        {
            // Every "$" in the statement is removed, including one inside a quoted string.
            return string.Format("<% {0} %>", m.Groups[1].Value.Replace("$", ""));
        }

        public static string ClearV3Url(string content)
        {
            // Removes each "$url:" prefix regardless of case.
            return Regex.Replace(content, @"\$url\:", string.Empty, RegexOptions.IgnoreCase);
        }

        private string CleanStr(string content)
        {
            // Split returns the pieces of text between double-quoted strings, so the replacements
            // below are worked out only for text outside quotes.
            string[] tempStrs = Regex.Split(content, "\".*?\"");
            foreach (string s in tempStrs)
            {
                string temp = s.Replace("$", "");
                temp = temp.Replace("==", "=");
                temp = temp.Replace("||", " Or ");
                temp = temp.Replace("&&", " And ");
                // content.Replace changes every occurrence of the piece in the whole tag, not only
                // the one at that position.
                content = content.Replace(s, temp);
            }
            return content;
        }

        private string ReplaceSelete(Match match)
        {
            // A trailing space is added so that attributes can be appended, each followed by a
            // space; the final Substring removes that last space.
            string html = match.Groups[1].Value + " ";
            string innerHtml = match.Groups[2].Value;
            string closeTagString = match.Groups[3].Value;

            bool isHasID, isHasName, isClientRun, isServerRun;
            // An empty string is returned when the attribute is absent; isHasID and isHasName
            // record whether each attribute is present.
            string id = Regex.Match(html, @"id\s*=\s*""(.*?)""").Groups[1].Value;
            string name = Regex.Match(html, @"name\s*=\s*""(.*?)""").Groups[1].Value;

            isHasID = Regex.IsMatch(html, @"id\s*=\s*"".*?""");
            isHasName = Regex.IsMatch(html, @"name\s*=\s*"".*?""");
            isClientRun = Regex.IsMatch(html, @"runat\s*=\s*""\s*client\s*""");
            isServerRun = Regex.IsMatch(html, @"runat\s*=\s*""\s*server\s*""");
            // A select that has none of id, name or runat is returned unchanged.
            if (isClientRun || isServerRun || isHasID || isHasName)
            {
                // With runat="server", a missing name is copied from the id, or a missing id from
                // the name.
                if (isServerRun)
                {
                    if (isHasID && !isHasName)
                    {
                        html = html + "name=\"" + id + "\" ";
                    }
                    if (!isHasID && isHasName)
                    {
                        html = html + "id=\"" + name + "\" ";
                    }
                    if (!isServerRun)
                    {
                        html = html + "runat=\"server\" ";
                    }
                }
                else
                {
                    // runat="client" is only removed, which leaves an ordinary HTML select.
                    if (isClientRun)
                    {
                        html = Regex.Replace(html, @"runat\s*=\s*""\s*client\s*""", "");
                    }
                    else
                    {
                        // Without a runat attribute, the select becomes a server control only if
                        // its body has no "#loop $a $b" or "#if" tags; for example <select
                        // id="sort"> becomes <select id="sort" name="sort" runat="server">.
                        if (
                            !Regex.IsMatch(innerHtml,
                                           @"<!--\s*#loop\s*\$[a-zA-Z_][\w.]*\s*\$[a-zA-Z_][\w.]*\s*-->|<!--\s*#if\s+.+?\s*-->"))
                        {
                            if (isHasID && !isHasName)
                            {
                                html = html + "name=\"" + id + "\" ";
                            }
                            if (!isHasID && isHasName)
                            {
                                html = html + "id=\"" + name + "\" ";
                            }
                            if (!isServerRun)
                            {
                                html = html + "runat=\"server\" ";
                            }
                        }
                    }
                }
            }

            // Removes the one trailing space and closes the opening tag again before the original
            // inner HTML and closing tag.
            return html.Substring(0, html.Length - 1) + ">" + innerHtml + closeTagString;
        }

    }
}

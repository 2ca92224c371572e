/*
 * Checks that TemplateManager turns template markup into VB page code. Parse writes the template
 * to a temporary file, hands it to ParseTemplate with a fixed CodeFileInherits, and deletes the
 * file afterwards even when parsing throws. Each expected page is the generated body wrapped in
 * the Head, Start and End text that every result here carries. The cases cover loops, conditions,
 * value output with encoding and cutting, URLs, inline code, skin image paths, counted for loops
 * and ajax panels.
 */
using System;
using System.IO;
using QuanoMex.WebEngine.Template;
using Xunit;

namespace QuanoMex.Tests
{
    public class TemplateTests
    {
        /// <summary>
        /// Every parsed page starts with this page directive and a block calling SubmitFillUsers,
        /// and ends with a block that clears the response on ajax requests.
        /// </summary>
        const string Head = "<%@ Page Language=\"VB\" Inherits=\"Forum.Page\" %>";
        const string Start = "\r\n<%\r\nSubmitFillUsers()\r\n%>";
        const string End = "<% If IsAjax Then\r\n    Response.ClearContent()\r\nEnd If %>";

        static string Parse(string template)
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, template);
                return TemplateManager.ParseTemplate(new TemplateFile { FilePath = path, CodeFileInherits = "Forum.Page" }, "default");
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void TemplateBecomesAPageThatLoopsAndTests()
        {
            // A loop gains a LoopIndex counter, reset before For Each and raised before Next, and
            // == in a condition becomes VB's =.
            Assert.Equal(Head + Start
                + "<ul><% LoopIndex = 0 %><% For Each thread In threads %><li><%=thread.Subject%></li><% LoopIndex = LoopIndex + 1 %><% Next %></ul>"
                + "<% If count = 0 Then %>无<% End If %>" + End,
                Parse("<ul><!--#loop $threads $thread--><li>{$thread.Subject}</li><!--#/loop--></ul><!--#if $count == 0-->无<!--#/if-->"));
        }

        /// <summary>
        /// The bracket form [loop $item in $list] gives the same code as #loop $list $item, with
        /// its arguments in the other order, and break for becomes Exit for after a space. In
        /// conditions &amp;&amp; and || become And and Or with spaces around them, while a quoted
        /// string keeps its $ and &amp;&amp; as written. $html: wraps a value in HtmlEncode,
        /// $max-10: wraps it in CutString with 10, and $$ writes one $. {% %} copies code with the
        /// $ dropped, and $images becomes the skin's images path.
        /// </summary>
        [Theory]
        [InlineData("<!--[loop $item in $list]-->$item<!--[/loop]-->",
            "<% LoopIndex = 0 %><% For Each item In list %><%=item%><% LoopIndex = LoopIndex + 1 %><% Next %>")]
        [InlineData("<!--#loop $list $item--><!--#break for--><!--#/loop-->",
            "<% LoopIndex = 0 %><% For Each item In list %> <% Exit for %><% LoopIndex = LoopIndex + 1 %><% Next %>")]
        [InlineData("<!--#if $a == 1 && $b || $c-->x<!--#else if $d-->y<!--#else-->z<!--#/if-->",
            "<% If a = 1  And  b  Or  c Then %>x<% Else If d Then %>y<% Else %>z<% End If %>")]
        [InlineData("<!--[if $s == \"$&&\"]-->x<!--[/if]-->", "<% If s = \"$&&\" Then %>x<% End If %>")]
        [InlineData("{= $user.Name}|$user.ID|$html:user.Name|{$max-10:user.Name}",
            "<%=user.Name%>|<%=user.ID%>|<%= CommonUtil.HtmlEncode(user.Name) %>|<%= Bbs3Globals.CutString(user.Name, 10) %>")]
        [InlineData("<a href=\"{$url(thread/$thread.ID)}\">$$5</a>", "<a href=\"<%=_Url_Before%>thread/<%=thread.ID%><%=_Url_After%>\">$5</a>")]
        [InlineData("{% Dim x = $a %}<img src=\"$images/a.gif\" />", "<% Dim x = a  %><img src=\"<%= Skin + \"/images\" %>/a.gif\" />")]
        public void TagsTranslateIntoPageCode(string template, string page)
        {
            Assert.Equal(Head + Start + page + End, Parse(template));
        }

        [Fact]
        public void ForLoopDeclaresItsCounterFirst()
        {
            // The counter's Dim lands ahead of the Start block, outside the body, and the body
            // sets it to 0 before the For.
            Assert.Equal(Head + "<% Dim i As Integer %>" + Start + "<% i = 0 %><% For i=1 To 3 Step 1 %><%=i%><% Next %>" + End,
                Parse("<!--#for $i = 1 to 3 step 1-->$i<!--#/for-->"));
        }

        /// <summary>
        /// An id is lower-cased into the span id and the check. With no id, fullnameonly gives the
        /// generated name __max_0, which matches only itself and not "*". On a matching ajax
        /// request the page clears output, writes AjaxSpliter and "id|", and flushes after the
        /// content. The content sits between the two If blocks, so normal requests get it too,
        /// while ajaxonly puts it inside the single block.
        /// </summary>
        [Theory]
        [InlineData("id=\"Main\"", "main", "<% If IsAjax And (AjaxPanelIds.Contains(\"main\") Or AjaxPanelIds.Contains(\"*\")) Then",
            "End If %>in<%If IsAjax And (AjaxPanelIds.Contains(\"main\")  Or AjaxPanelIds.Contains(\"*\")) Then")]
        [InlineData("fullnameonly=\"true\"", "__max_0", "<% If IsAjax And AjaxPanelIds.Contains(\"__max_0\") Then",
            "End If %>in<%If IsAjax And AjaxPanelIds.Contains(\"__max_0\") Then")]
        [InlineData("id=\"p\" ajaxonly=\"true\"", "p", "<% If IsAjax And (AjaxPanelIds.Contains(\"p\") Or AjaxPanelIds.Contains(\"*\")) Then",
            "%>in<%")]
        public void AjaxPanelWritesItsPartOnAjaxRequests(string attributes, string id, string open, string middle)
        {
            // Some line breaks in the generated code come from Environment.NewLine and others are
            // a fixed \r\n, so the expected text is built from both.
            string nl = Environment.NewLine;
            Assert.Equal(Head + Start + "<span id=\"ajaxpanel_" + id + "\">" + open + nl
                + "Response.ClearContent()\r\nResponse.Write(AjaxSpliter)\r\nResponse.Write(\"" + id + "|\")" + nl
                + middle + nl + "Response.Flush()\r\nEnd If %></span>" + End,
                Parse("<!--#ajaxpanel " + attributes + " layout=\"span\"-->in<!--#/ajaxpanel-->"));
        }
    }
}

<%@ Page Language="C#" %>
<%@ Import Namespace="QuanoMex.quadeVia.Common" %>
<%
    // Bbs3Globals.ShowError runs this page with mode, key, second and returnurls (joined by "|") in its query.
    string key = Request.QueryString["key"];
    string text = Bbs3Language.GetText(key);
    if (text == string.Empty)
        text = key;
    string second = Request.QueryString["second"];
    string returnUrls = Request.QueryString["returnurls"];
    string[] urls = string.IsNullOrEmpty(returnUrls) ? new string[0] : returnUrls.Split('|');
%><!DOCTYPE html>
<html>
<head>
<meta charset="utf-8" />
<title>提示信息</title>
<% if (urls.Length > 0) { %><meta http-equiv="refresh" content="<%= HttpUtility.HtmlAttributeEncode(second + ";url=" + urls[0]) %>" />
<% } %></head>
<body>
<div class="<%= HttpUtility.HtmlAttributeEncode(Request.QueryString["mode"]) %>">
<p><%= HttpUtility.HtmlEncode(text) %></p>
<% if (urls.Length > 0) { %><p><%= HttpUtility.HtmlEncode(second) %> 秒后自动返回</p>
<ul>
<% foreach (string url in urls) { %><li><a href="<%= HttpUtility.HtmlAttributeEncode(url) %>"><%= HttpUtility.HtmlEncode(url) %></a></li>
<% } %></ul>
<% } %></div>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeFile="_Default.aspx.cs" Inherits="_Default" %>
<!DOCTYPE html>
<html>
<head>
<meta charset="utf-8" />
<title><%= dt.Rows[0][0] %></title>
</head>
<body>
<h1><%= dt.Rows[0][0] %></h1>
<table border="1">
<tr><th>索引号</th><th>标题</th><th>发布日期</th></tr>
<% foreach (System.Data.DataRow r in dt_List.Rows) { %>
<tr><td><%= r["field6"] %></td><td><a href="T3.aspx?i=<%= r["id"] %>"><%= r["title"] %></a></td><td><%= Convert.ToDateTime(r["pubtime"]).ToString("yyyy-MM-dd") %></td></tr>
<% } %>
</table>
<% if (dt_page.Rows.Count > 0) {
    int p = Convert.ToInt32(dt_page.Rows[0]["page"]), pages = Convert.ToInt32(dt_page.Rows[0]["pagecount"]);
    string url = "_Default.aspx?gpiid=" + Request["gpiid"] + "&amp;dept=" + Request["dept"] + "&amp;p="; %>
<p>共 <%= dt_page.Rows[0]["recordcount"] %> 条 第 <%= p %>/<%= pages %> 页
<% if (p > 1) { %><a href="<%= url + (p - 1) %>">上一页</a><% } %>
<% if (p < pages) { %><a href="<%= url + (p + 1) %>">下一页</a><% } %></p>
<% } %>
<script type="text/xml" id="list"><%= XML %></script>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeFile="T3.aspx.cs" Inherits="T3" %>
<!DOCTYPE html>
<html>
<head>
<meta charset="utf-8" />
<title><%= title %></title>
</head>
<body>
<h1><%= title %></h1>
<table border="1">
<tr><th>索引号</th><td><%= IndexNo %></td><th>信息分类</th><td><%= CateGory %></td></tr>
<tr><th>发布机构</th><td><%= publisher %></td><th>发布日期</th><td><%= pubtime %></td></tr>
<tr><th>文号</th><td><%= FileNo %></td><th>关键词</th><td><%= keys %></td></tr>
<tr><th>所属部门</th><td><%= departName %></td><th>所属栏目</th><td><%= ChannelFullName %></td></tr>
</table>
<table border="1">
<tr><th>机构名称</th><td><%= Organ %></td></tr>
<tr><th>办公地址</th><td><%= OfficeAddress %></td></tr>
<tr><th>职责</th><td><%= Job %></td></tr>
<tr><th>领导</th><td><table border="1"><tr><th>姓名</th><th>职务</th></tr><%= Name %></table></td></tr>
<tr><th>联系电话</th><td><%= Phone %></td></tr>
<tr><th>传真</th><td><%= Fax %></td></tr>
<tr><th>投诉电话</th><td><%= Complaints %></td></tr>
<tr><th>附件</th><td><%= Accessories %></td></tr>
</table>
</body>
</html>

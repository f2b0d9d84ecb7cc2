<%@ Page language="c#" Codebehind="manage_down.aspx.cs" AutoEventWireup="false" Inherits="sc.manage_down" %>
<html>
<head><title><%= s_title %></title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><a href="manage_count.aspx">统计中心</a> | <a href="manage.aspx?action=exit">退出</a></p>
<h2><%= s_title %></h2>
<p>选择要下载的日期: <% getweek(); %></p>
</form>
</body>
</html>

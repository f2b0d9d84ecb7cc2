<%@ Page language="c#" Codebehind="sc.cs" AutoEventWireup="false" Inherits="sc.manage" %>
<html>
<head><title><%= s_title %></title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><a href="manage_count.aspx">统计中心</a> | <a href="manage.aspx?action=exit">退出</a></p>
<h2><%= s_title %></h2>
<div><% pm.disptext(6); %></div>
</form>
</body>
</html>

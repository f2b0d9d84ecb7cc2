<%@ Page language="c#" Codebehind="manage_welcome.cs" AutoEventWireup="false" Inherits="sc.manage_welcome" %>
<html>
<head><title><%= s_title %></title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><a href="manage_count.aspx">统计中心</a> | <a href="manage.aspx?action=exit">退出</a></p>
<h2><%= s_title %></h2>
<p><% getweek(); %></p>
<table border="1" width="100%">
<tr><td>访问页面</td><td>访问次数</td><td>比例</td></tr>
<asp:Repeater id="Rpt" runat="server"><ItemTemplate>
<tr><td><%# HttpUtility.HtmlEncode(DataBinder.Eval(Container.DataItem,"s_curl").ToString()) %></td><td><%# DataBinder.Eval(Container.DataItem,"num") %></td><td><%# getbb(DataBinder.Eval(Container.DataItem,"s_curl").ToString()) %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p><% db.DispPageList(); %></p>
</form>
</body>
</html>

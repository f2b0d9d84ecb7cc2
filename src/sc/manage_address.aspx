<%@ Page language="c#" Codebehind="sc.cs" AutoEventWireup="false" Inherits="sc.manage_address" %>
<html>
<head><title><%= s_title %></title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><a href="manage_count.aspx">统计中心</a> | <a href="manage.aspx?action=exit">退出</a></p>
<h2><%= s_title %></h2>
<table border="1" width="100%">
<tr><td>城市</td><td>访问次数</td><td>比例</td></tr>
<asp:Repeater id="Rpt" runat="server"><ItemTemplate>
<tr><td><%# DataBinder.Eval(Container.DataItem,"city") %></td><td><%# getcount(DataBinder.Eval(Container.DataItem,"city").ToString()) %></td><td><%# getbb(DataBinder.Eval(Container.DataItem,"city").ToString()) %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p><% db.DispPageList(); %></p>
</form>
</body>
</html>

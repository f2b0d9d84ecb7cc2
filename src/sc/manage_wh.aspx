<%@ Page language="c#" Codebehind="manage_wh.cs" AutoEventWireup="false" Inherits="sc.manage_wh" %>
<html>
<head><title><%= s_title %></title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><a href="manage_count.aspx">统计中心</a> | <a href="manage.aspx?action=exit">退出</a></p>
<h2><%= s_title %></h2>
<table border="1" width="100%">
<tr><td>屏幕分辨率</td><td>访问次数</td><td>比例</td></tr>
<asp:Repeater id="Rpt" runat="server"><ItemTemplate>
<tr><td><%# getwh(DataBinder.Eval(Container.DataItem,"wh").ToString()) %></td><td><%# DataBinder.Eval(Container.DataItem,"num1") %></td><td><%# getbb(DataBinder.Eval(Container.DataItem,"wh").ToString()) %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
</form>
</body>
</html>

<%@ Page language="c#" Codebehind="manage_come.aspx.cs" AutoEventWireup="false" Inherits="sc.manage_come" %>
<html>
<head><title><%= s_title %></title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><a href="manage_count.aspx">统计中心</a> | <a href="manage.aspx?action=exit">退出</a></p>
<h2><%= s_title %></h2>
<p><% getweek(); %></p>
<p>来路筛选 (LIKE): <asp:TextBox id="TextBox1" runat="server"></asp:TextBox> <asp:Button id="Button1" runat="server" Text="筛选"></asp:Button> <asp:Button id="Button2" runat="server" Text="重置"></asp:Button></p>
<table border="1" width="100%">
<tr><td>来源页面</td><td>访问次数</td><td>比例</td></tr>
<asp:Repeater id="Rpt" runat="server"><ItemTemplate>
<tr><td><%# getwebname(DataBinder.Eval(Container.DataItem,"s_furl").ToString()) %></td><td><%# getnum(DataBinder.Eval(Container.DataItem,"s_furl").ToString()) %></td><td><%# getbb(DataBinder.Eval(Container.DataItem,"s_furl").ToString()) %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p><% db.DispPageList(); %></p>
</form>
</body>
</html>

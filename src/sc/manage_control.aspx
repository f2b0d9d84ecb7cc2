<%@ Page language="c#" Codebehind="manage_control.aspx.cs" AutoEventWireup="false" Inherits="sc.manage_control" %>
<html>
<head><title><%= s_title %></title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><a href="manage_admin.aspx">管理平台</a> | <a href="manage.aspx?action=exit">退出</a></p>
<h2><asp:Label id="Label1" runat="server">会员控制中心</asp:Label></h2>
<p><asp:Label id="Label2" runat="server">您还没有添加网站。</asp:Label> <asp:Label id="Label3" runat="server"></asp:Label></p>
<table border="1">
<asp:Repeater id="Rpt" runat="server"><ItemTemplate>
<tr><td><%# DataBinder.Eval(Container.DataItem,"s_webname") %></td><td><%# classname(Convert.ToInt32(DataBinder.Eval(Container.DataItem,"i_webclass"))) %></td><td><%# getprv(Convert.ToInt32(DataBinder.Eval(Container.DataItem,"i_private"))) %></td><td><%# getsort(Convert.ToInt32(DataBinder.Eval(Container.DataItem,"s_addsort"))) %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Button id="Button1" runat="server" Text="添加我的网站"></asp:Button>
</form>
</body>
</html>

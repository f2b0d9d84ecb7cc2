<%@ Page language="c#" Codebehind="siteview.cs" AutoEventWireup="false" Inherits="sc.siteview" %>
<html>
<head><title><%= s_title %></title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2>查看网站记录</h2>
<table>
<tr><td>网站编号:</td><td><asp:Label id="Label2" runat="server"></asp:Label></td></tr>
<tr><td>网站地址:</td><td><asp:Label id="Label1" runat="server"></asp:Label></td></tr>
<tr><td>网站类别:</td><td><asp:Label id="Label3" runat="server"></asp:Label></td></tr>
<tr><td>网站简介:</td><td><asp:Label id="Label4" runat="server"></asp:Label></td></tr>
<tr><td>查看密码:</td><td><asp:TextBox id="TextBox1" runat="server" TextMode="Password"></asp:TextBox> <asp:Button id="Button1" runat="server" Text="查看统计"></asp:Button></td></tr>
</table>
</form>
</body>
</html>

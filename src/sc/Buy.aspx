<%@ Page language="c#" Codebehind="Buy.aspx.cs" AutoEventWireup="false" Inherits="sc.Buy" %>
<html>
<head><title>购买服务</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2>购买服务</h2>
<table>
<tr><td>账号:</td><td><asp:TextBox id="account" runat="server"></asp:TextBox></td></tr>
<tr><td>密码:</td><td><asp:TextBox id="pass" runat="server" TextMode="Password"></asp:TextBox></td></tr>
<tr><td>验证码:</td><td><asp:TextBox id="gvnum" runat="server" Width="60px"></asp:TextBox> <img src="getcode.aspx" alt="验证码"></td></tr>
<tr><td></td><td><asp:ImageButton id="ImageButton1" runat="server" ImageUrl="images/login.gif" AlternateText="登录"></asp:ImageButton>
<asp:ImageButton id="ImageButton2" runat="server" ImageUrl="images/reg.gif" AlternateText="注册"></asp:ImageButton></td></tr>
</table>
</form>
</body>
</html>

<%@ Page language="c#" Codebehind="register.cs" AutoEventWireup="false" Inherits="sc.register" %>
<html>
<head><title>注册成功</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p>欢迎您, <%= HttpUtility.HtmlEncode(s_account) %>! 请填写您的网站信息。</p>
<asp:Button id="Button1" runat="server" Text="设置我的网站"></asp:Button>
</form>
</body>
</html>

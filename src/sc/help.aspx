<%@ Page language="c#" Codebehind="help.aspx.cs" AutoEventWireup="false" Inherits="sc.help" %>
<%@ Register TagPrefix="uc1" TagName="login" Src="login.ascx" %>
<html>
<head><title><%= s_title %></title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2><%= s_title %></h2>
<div><% pm.disptext(i); %></div>
<h3>会员登录</h3>
<uc1:login id="login1" runat="server"></uc1:login>
<p><a href="default.aspx">返回首页</a></p>
</form>
</body>
</html>

<%@ Page language="c#" Codebehind="sc.cs" AutoEventWireup="false" Inherits="sc.manage_admin" %>
<%@ Register TagPrefix="uc1" TagName="manage_admin_menu" Src="manage_admin_menu.ascx" %>
<html>
<head><title><%= s_title %></title>

</head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:manage_admin_menu id="manage_admin_menu1" runat="server"></uc1:manage_admin_menu>
<h2><%= s_title %></h2>
<p>欢迎进入管理平台。</p>
<asp:Repeater id="Repeater1" runat="server"></asp:Repeater>
</form>
</body>
</html>

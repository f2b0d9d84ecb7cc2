<%@ Page language="c#" Codebehind="sc.cs" AutoEventWireup="false" Inherits="sc.manage_admin_news" %>
<%@ Register TagPrefix="uc1" TagName="manage_admin_menu" Src="manage_admin_menu.ascx" %>
<html>
<head><title><%= s_title %></title>

</head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:manage_admin_menu id="manage_admin_menu1" runat="server"></uc1:manage_admin_menu>
<h2><%= s_title %></h2>
<p>类别: <asp:DropDownList id="dd1" runat="server" AutoPostBack="true"></asp:DropDownList></p>
<p><textarea name="content1" rows="15" cols="80"><%= HttpUtility.HtmlEncode(s_content) %></textarea></p>
<p><asp:Button id="Button1" runat="server" Text="保存"></asp:Button></p>
<asp:TextBox id="txtcaption" runat="server" Visible="false"></asp:TextBox>
</form>
</body>
</html>

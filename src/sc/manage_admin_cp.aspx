<%@ Page language="c#" Codebehind="sc.cs" AutoEventWireup="false" Inherits="sc.manage_admin_cp" %>
<%@ Register TagPrefix="uc1" TagName="manage_admin_menu" Src="manage_admin_menu.ascx" %>
<html>
<head><title><%= s_title %></title>
<script language="javascript">
function checkall()
{
	if(document.getElementById("oldpass").value=="" || document.getElementById("newpass1").value=="")
	{
		alert("请输入原密码和新密码!");
		return false;
	}
	if(document.getElementById("newpass1").value!=document.getElementById("newpass2").value)
	{
		alert("两次输入的新密码不一致!");
		return false;
	}
	return true;
}
</script>
</head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:manage_admin_menu id="manage_admin_menu1" runat="server"></uc1:manage_admin_menu>
<h2><%= s_title %></h2>
<table>
<tr><td>原密码:</td><td><asp:TextBox id="oldpass" runat="server" TextMode="Password"></asp:TextBox></td></tr>
<tr><td>新密码:</td><td><asp:TextBox id="newpass1" runat="server" TextMode="Password"></asp:TextBox></td></tr>
<tr><td>确认新密码:</td><td><asp:TextBox id="newpass2" runat="server" TextMode="Password"></asp:TextBox></td></tr>
<tr><td></td><td><asp:Button id="Button1" runat="server" Text="修改密码"></asp:Button></td></tr>
</table>
</form>
</body>
</html>

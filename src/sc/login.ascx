<%@ Control Language="c#" AutoEventWireup="false" Codebehind="sc.cs" Inherits="sc.login" %>
<script language="javascript">
function checklogin()
{
	if(document.getElementById("<%= account.ClientID %>").value=="" || document.getElementById("<%= pass.ClientID %>").value=="")
	{
		alert("请输入账号和密码!");
		return false;
	}
	return true;
}
</script>
<table>
<tr><td>账号:</td><td><asp:TextBox id="account" runat="server"></asp:TextBox></td></tr>
<tr><td>密码:</td><td><asp:TextBox id="pass" runat="server" TextMode="Password"></asp:TextBox></td></tr>
<tr><td></td><td><asp:Button id="Button1" runat="server" Text="登录"></asp:Button> <asp:Button id="Button2" runat="server" Text="注册"></asp:Button></td></tr>
</table>
<asp:TextBox id="TextBox3" runat="server" Visible="false"></asp:TextBox>

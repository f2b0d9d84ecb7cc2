<%@ Page language="c#" Codebehind="getpass.aspx.cs" AutoEventWireup="false" Inherits="sc.getpass" %>
<html>
<head>
<title><%= s_title %></title>
<script language="javascript">
function checksub()
{
	var ids=["account","question","andwer","pass1","pass2"];
	for(var i=0;i<ids.length;i++)
	{
		if(document.getElementById(ids[i]).value=="")
		{
			alert("请填写完整!");
			return false;
		}
	}
	if(document.getElementById("pass1").value!=document.getElementById("pass2").value)
	{
		alert("两次输入的密码不一致!");
		return false;
	}
	return true;
}
</script>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h2>找回密码</h2>
<table>
<tr><td>账号:</td><td><asp:TextBox id="account" runat="server"></asp:TextBox></td></tr>
<tr><td>密码提示问题:</td><td><asp:TextBox id="question" runat="server"></asp:TextBox></td></tr>
<tr><td>提示问题答案:</td><td><asp:TextBox id="andwer" runat="server"></asp:TextBox></td></tr>
<tr><td>新密码:</td><td><asp:TextBox id="pass1" runat="server" TextMode="Password"></asp:TextBox></td></tr>
<tr><td>确认新密码:</td><td><asp:TextBox id="pass2" runat="server" TextMode="Password"></asp:TextBox></td></tr>
<tr><td></td><td><asp:Button id="button1" runat="server" Text="重设密码"></asp:Button></td></tr>
</table>
<asp:TextBox id="TextBox1" runat="server" Visible="false"></asp:TextBox><asp:TextBox id="TextBox2" runat="server" Visible="false"></asp:TextBox>
</form>
</body>
</html>

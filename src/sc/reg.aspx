<%@ Page language="c#" Codebehind="reg.cs" AutoEventWireup="false" Inherits="sc.reg" %>
<html>
<head>
<title>注册新账号</title>
<script language="javascript">
function checkadd()
{
	var ids=["account","password1","password2","question","answer","webname","weburl"];
	for(var i=0;i<ids.length;i++)
	{
		if(document.getElementById(ids[i]).value=="")
		{
			alert("请填写完整的注册信息!");
			return false;
		}
	}
	if(document.getElementById("password1").value!=document.getElementById("password2").value)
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
<h2>注册新账号</h2>
<table>
<tr><td>账号:</td><td><asp:TextBox id="account" runat="server"></asp:TextBox></td></tr>
<tr><td>密码:</td><td><asp:TextBox id="password1" runat="server" TextMode="Password"></asp:TextBox></td></tr>
<tr><td>确认密码:</td><td><asp:TextBox id="password2" runat="server" TextMode="Password"></asp:TextBox></td></tr>
<tr><td>电子邮件:</td><td><asp:TextBox id="email" runat="server"></asp:TextBox></td></tr>
<tr><td>QQ:</td><td><asp:TextBox id="qq" runat="server"></asp:TextBox></td></tr>
<tr><td>密码提示问题:</td><td><asp:TextBox id="question" runat="server"></asp:TextBox></td></tr>
<tr><td>提示问题答案:</td><td><asp:TextBox id="answer" runat="server"></asp:TextBox></td></tr>
<tr><td>网站名称:</td><td><asp:TextBox id="webname" runat="server"></asp:TextBox></td></tr>
<tr><td>网站地址:</td><td><asp:TextBox id="weburl" runat="server">http://</asp:TextBox></td></tr>
<tr><td>加入排行:</td><td><input type="checkbox" name="tjopen" value="1" checked>公开统计并加入排行</td></tr>
<tr><td></td><td><asp:Button id="Button1" runat="server" Text="注册"></asp:Button></td></tr>
</table>
<asp:TextBox id="TextBox1" runat="server" Visible="false"></asp:TextBox><asp:TextBox id="TextBox2" runat="server" Visible="false"></asp:TextBox>
<asp:TextBox id="TextBox3" runat="server" Visible="false"></asp:TextBox><asp:TextBox id="TextBox4" runat="server" Visible="false"></asp:TextBox>
<asp:TextBox id="TextBox5" runat="server" Visible="false"></asp:TextBox><asp:TextBox id="TextBox6" runat="server" Visible="false"></asp:TextBox>
<asp:TextBox id="TextBox7" runat="server" Visible="false"></asp:TextBox><asp:TextBox id="TextBox8" runat="server" Visible="false"></asp:TextBox>
</form>
</body>
</html>

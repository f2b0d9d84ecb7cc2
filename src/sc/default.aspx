<%@ Page language="c#" Codebehind="default.aspx.cs" AutoEventWireup="false" Inherits="sc._default" %>
<%@ Register TagPrefix="uc1" TagName="manage_bottom" Src="manage_bottom.ascx" %>
<html>
<head>
<title><%= title %></title>
<script language="javascript">
function checklogin()
{
	if(document.getElementById("account").value=="" || document.getElementById("pass").value=="" || document.getElementById("gvnum").value=="")
	{
		alert("请输入账号、密码和验证码!");
		return false;
	}
	return true;
}
</script>
</head>
<body>
<form id="Form1" method="post" runat="server">
<h2><%= title %></h2>
<p><a href="viewnew.aspx">新加入网站</a> | <a href="viewsort.aspx">网站排行榜</a> | <a href="getpass.aspx">找回密码</a> | <a href="help.aspx?i=7">登录帮助</a> | <a href="do.aspx">系统功能演示</a></p>
<table>
<tr><td>账号:</td><td><asp:TextBox id="account" runat="server"></asp:TextBox></td></tr>
<tr><td>密码:</td><td><asp:TextBox id="pass" runat="server" TextMode="Password"></asp:TextBox></td></tr>
<tr><td>验证码:</td><td><asp:TextBox id="gvnum" runat="server" Width="60px"></asp:TextBox> <img src="getcode.aspx" alt="验证码"></td></tr>
<tr><td></td><td><asp:ImageButton id="ImageButton1" runat="server" ImageUrl="images/login.gif" AlternateText="登录"></asp:ImageButton>
<asp:ImageButton id="ImageButton2" runat="server" ImageUrl="images/reg.gif" AlternateText="注册"></asp:ImageButton></td></tr>
</table>
<asp:Repeater id="Rp1" runat="server"><ItemTemplate>
<a href='<%# getweburl(DataBinder.Eval(Container.DataItem,"s_usernumber").ToString()) %>'><%# getwebname(DataBinder.Eval(Container.DataItem,"s_usernumber").ToString()) %></a> <%# getdate(DataBinder.Eval(Container.DataItem,"d_regdate").ToString()) %><br>
</ItemTemplate></asp:Repeater>
<asp:Repeater id="Rp2" runat="server"></asp:Repeater>
<asp:Repeater id="Rp3" runat="server"></asp:Repeater>
<asp:Repeater id="Rp4" runat="server"></asp:Repeater>
<uc1:manage_bottom id="manage_bottom1" runat="server"></uc1:manage_bottom>
</form>
</body>
</html>

<%@ Page language="c#" Codebehind="manage_webset.cs" AutoEventWireup="false" Inherits="sc.manage_webset" %>
<html>
<head><title><%= s_title %></title>
<script language="javascript">
function checkset()
{
	if(document.getElementById("weburl").value=="" || document.getElementById("webname").value=="")
	{
		alert("请填写网站地址和网站名称!");
		return false;
	}
	return true;
}
</script>
</head>
<body>
<form id="Form1" method="post" runat="server">
<p><a href="manage_count.aspx">统计中心</a> | <a href="manage.aspx?action=exit">退出</a></p>
<h2><asp:Label id="Label1" runat="server">修改网站信息</asp:Label></h2>
<table>
<tr><td>网站地址:</td><td><asp:TextBox id="weburl" runat="server"></asp:TextBox></td></tr>
<tr><td>网站名称:</td><td><asp:TextBox id="webname" runat="server"></asp:TextBox></td></tr>
<tr><td>网站类别:</td><td><asp:DropDownList id="webclass" runat="server"><asp:ListItem Value="1">电脑网络</asp:ListItem><asp:ListItem Value="2">综合网站</asp:ListItem><asp:ListItem Value="3">休闲娱乐</asp:ListItem><asp:ListItem Value="4">生活资讯</asp:ListItem><asp:ListItem Value="5">文化艺术</asp:ListItem><asp:ListItem Value="6">教育培训</asp:ListItem><asp:ListItem Value="7">情感交流</asp:ListItem><asp:ListItem Value="8">体育健身</asp:ListItem><asp:ListItem Value="9">医药卫生</asp:ListItem><asp:ListItem Value="10">新闻媒体</asp:ListItem><asp:ListItem Value="11">游戏世界</asp:ListItem><asp:ListItem Value="12">地方热线</asp:ListItem><asp:ListItem Value="13">公司企业</asp:ListItem><asp:ListItem Value="14">论坛社区</asp:ListItem><asp:ListItem Value="15">其它类别</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>统计公开:</td><td><asp:DropDownList id="priv" runat="server"><asp:ListItem Value="1">公开</asp:ListItem><asp:ListItem Value="0">保密</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>加入排行:</td><td><asp:DropDownList id="addsort" runat="server"><asp:ListItem Value="1">加入</asp:ListItem><asp:ListItem Value="0">不加入</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>网站简介:</td><td><asp:TextBox id="webtext" runat="server" TextMode="MultiLine"></asp:TextBox></td></tr>
<tr><td>联系人:</td><td><asp:TextBox id="weblinkman" runat="server"></asp:TextBox></td></tr>
<tr><td>地址:</td><td><asp:TextBox id="address" runat="server"></asp:TextBox></td></tr>
<tr><td>邮编:</td><td><asp:TextBox id="postnum" runat="server"></asp:TextBox></td></tr>
<tr><td>电话:</td><td><asp:TextBox id="tel" runat="server"></asp:TextBox></td></tr>
<tr><td></td><td><asp:Button id="Button1" runat="server" Text="更新网站信息"></asp:Button></td></tr>
</table>
<asp:TextBox id="TextBox4" runat="server" Visible="false"></asp:TextBox><asp:TextBox id="TextBox5" runat="server" Visible="false"></asp:TextBox>
<asp:TextBox id="TextBox6" runat="server" Visible="false"></asp:TextBox><asp:TextBox id="TextBox7" runat="server" Visible="false"></asp:TextBox>
<asp:DropDownList id="DropDownList3" runat="server" Visible="false"></asp:DropDownList>
</form>
</body>
</html>

<%@ Page language="c#" Codebehind="sc.cs" AutoEventWireup="false" Inherits="sc.manage_admin_user" %>
<%@ Register TagPrefix="uc1" TagName="manage_admin_menu" Src="manage_admin_menu.ascx" %>
<html>
<head><title><%= s_title %></title>

</head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:manage_admin_menu id="manage_admin_menu1" runat="server"></uc1:manage_admin_menu>
<h2><%= s_title %></h2>
<p>账号: <asp:TextBox id="TextBox1" runat="server"></asp:TextBox> <asp:Button id="Button4" runat="server" Text="搜索"></asp:Button></p>
<table border="1" width="100%">
<tr><td>编号</td><td>账号</td><td>电子邮件</td><td>注册时间</td><td>状态</td><td>操作</td></tr>
<asp:Repeater id="rptlist" runat="server"><ItemTemplate>
<tr><td><%# DataBinder.Eval(Container.DataItem,"id") %></td><td><%# HttpUtility.HtmlEncode(DataBinder.Eval(Container.DataItem,"s_account").ToString()) %></td><td><%# HttpUtility.HtmlEncode(DataBinder.Eval(Container.DataItem,"s_email").ToString()) %></td><td><%# DataBinder.Eval(Container.DataItem,"d_regdate") %></td><td><%# DataBinder.Eval(Container.DataItem,"i_use").ToString()=="1" ? "启用" : "禁用" %></td>
<td><a href='?action=setuse&use=0&idid=<%# DataBinder.Eval(Container.DataItem,"id") %>&url=manage_admin_user.aspx'>禁用</a> <a href='?action=setuse&use=1&idid=<%# DataBinder.Eval(Container.DataItem,"id") %>&url=manage_admin_user.aspx'>启用</a> <a href='?action=del&idid=<%# DataBinder.Eval(Container.DataItem,"id") %>' onclick="return confirm('确定删除?')">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p><% db.DispPageList(); %></p>
<asp:Button id="Button2" runat="server" Visible="false"></asp:Button><asp:Button id="Button3" runat="server" Visible="false"></asp:Button>
</form>
</body>
</html>

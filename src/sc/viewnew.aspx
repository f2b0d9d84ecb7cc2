<%@ Page language="c#" Codebehind="viewnew.aspx.cs" AutoEventWireup="false" Inherits="sc.viewnew" %>
<html>
<head><title><%= s_title %></title></head>
<body>
<h2>今日新加入网站</h2>
<table border="1">
<tr><td>网站名称</td><td>网站地址</td><td>类别</td><td>加入时间</td></tr>
<asp:Repeater id="Rp" runat="server"><ItemTemplate>
<tr><td><a href='siteview.aspx?u=<%# DataBinder.Eval(Container.DataItem,"s_usernumber") %>'><%# DataBinder.Eval(Container.DataItem,"s_webname") %></a></td><td><%# DataBinder.Eval(Container.DataItem,"s_weburl") %></td><td><%# classname(Convert.ToInt32(DataBinder.Eval(Container.DataItem,"i_webclass"))) %></td><td><%# DataBinder.Eval(Container.DataItem,"d_regdate") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p><% db.DispPageList(); %></p>
<p><a href="default.aspx">返回首页</a></p>
</body>
</html>

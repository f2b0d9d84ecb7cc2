<%@ Page language="c#" Codebehind="viewsort.aspx.cs" AutoEventWireup="false" Inherits="sc.viewsort" %>
<html>
<head><title><%= s_title %></title></head>
<body>
<h2>网站排行榜</h2>
<table border="1">
<tr><td>网站名称</td><td>网站地址</td><td>类别</td><td>访问量</td></tr>
<asp:Repeater id="Rp" runat="server"><ItemTemplate>
<tr><td><a href='siteview.aspx?u=<%# DataBinder.Eval(Container.DataItem,"s_usernumber") %>'><%# getwebname(DataBinder.Eval(Container.DataItem,"s_usernumber").ToString()) %></a></td><td><%# getweburl(DataBinder.Eval(Container.DataItem,"s_usernumber").ToString()) %></td><td><%# getclassname(DataBinder.Eval(Container.DataItem,"s_usernumber").ToString()) %></td><td><%# DataBinder.Eval(Container.DataItem,"ccc") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p><% db.DispPageList(); %></p>
<p><a href="default.aspx">返回首页</a></p>
</body>
</html>

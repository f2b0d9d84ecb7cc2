<%@ Page language="c#" Codebehind="sc.cs" AutoEventWireup="false" Inherits="sc.manage_carea" %>
<html>
<head><title><%= s_title %></title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><a href="manage_count.aspx">统计中心</a> | <a href="manage.aspx?action=exit">退出</a></p>
<h2><%= s_title %></h2>
<p><% getweek(); %></p>
<table border="1" width="100%">
<tr><td>IP地址</td><td>来自地区</td><td>操作系统</td><td>浏览器</td><td>屏幕分辨率</td><td>访问页面</td><td>首次访问时间</td><td>最后访问时间</td><td>访问次数</td></tr>
<asp:Repeater id="Rpt" runat="server"><ItemTemplate>
<tr><td><%# DataBinder.Eval(Container.DataItem,"s_ip") %></td><td><%# pm.ipwhere(Convert.ToInt32(DataBinder.Eval(Container.DataItem,"i_dx"))) %></td><td><%# DataBinder.Eval(Container.DataItem,"s_platform") %></td><td><%# DataBinder.Eval(Container.DataItem,"s_browser") %></td><td><%# DataBinder.Eval(Container.DataItem,"wh") %></td><td><%# HttpUtility.HtmlEncode(DataBinder.Eval(Container.DataItem,"s_curl").ToString()) %></td><td><%# DataBinder.Eval(Container.DataItem,"d_fvisit") %></td><td><%# DataBinder.Eval(Container.DataItem,"d_lvisit") %></td><td><%# DataBinder.Eval(Container.DataItem,"i_visitnum") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p><% db.DispPageList(); %></p>
</form>
</body>
</html>

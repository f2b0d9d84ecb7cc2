<%@ Page language="c#" Codebehind="manage_dp_day.aspx.cs" AutoEventWireup="false" Inherits="sc.manage_dp_day" %>
<html>
<head><title><%= s_title %></title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><a href="manage_count.aspx">统计中心</a> | <a href="manage.aspx?action=exit">退出</a></p>
<h2><%= s_title %></h2>
<p>日期一: <asp:TextBox id="d1" runat="server"></asp:TextBox> 日期二: <asp:TextBox id="d2" runat="server"></asp:TextBox> <asp:Button id="Button1" runat="server" Text="对比"></asp:Button></p>
<table border="1" width="100%">
<tr><td>日期</td><td>浏览量</td><td>访问量</td><td>IP数</td><td>人均浏览</td></tr>
<asp:Repeater id="Rpt" runat="server"><ItemTemplate>
<tr><td><%# DataBinder.Eval(Container.DataItem,"dt") %></td><td><%# getvistnum(DataBinder.Eval(Container.DataItem,"dt").ToString()) %></td><td><%# getvist(DataBinder.Eval(Container.DataItem,"dt").ToString()) %></td><td><%# getipnum(DataBinder.Eval(Container.DataItem,"dt").ToString()) %></td><td><%# getclick(DataBinder.Eval(Container.DataItem,"dt").ToString()) %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
</form>
</body>
</html>

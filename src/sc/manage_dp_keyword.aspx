<%@ Page language="c#" Codebehind="manage_dp_keyword.aspx.cs" AutoEventWireup="false" Inherits="sc.manage_dp_keyword" %>
<html>
<head><title><%= s_title %></title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><a href="manage_count.aspx">统计中心</a> | <a href="manage.aspx?action=exit">退出</a></p>
<h2><%= s_title %></h2>
<p>日期一: <asp:TextBox id="d1" runat="server"></asp:TextBox> 日期二: <asp:TextBox id="d2" runat="server"></asp:TextBox> <asp:Button id="Button1" runat="server" Text="对比"></asp:Button></p>
<table border="1" width="100%">
<tr><td>关键字</td><td>日期一</td><td>日期二</td><td>变化</td></tr>
<asp:Repeater id="Rpt" runat="server"><ItemTemplate>
<tr><td><%# HttpUtility.HtmlEncode(DataBinder.Eval(Container.DataItem,"s_keyword").ToString()) %></td><td><%# getvisitnum(DataBinder.Eval(Container.DataItem,"s_keyword").ToString(),1) %></td><td><%# getvisitnum(DataBinder.Eval(Container.DataItem,"s_keyword").ToString(),2) %></td><td><%# getbb(DataBinder.Eval(Container.DataItem,"s_keyword").ToString()) %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
</form>
</body>
</html>

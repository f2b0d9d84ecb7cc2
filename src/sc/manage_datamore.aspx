<%@ Page language="c#" Codebehind="manage_datamore.aspx.cs" AutoEventWireup="false" Inherits="sc.manage_datamore" %>
<html>
<head><title><%= s_title %></title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><a href="manage_count.aspx">统计中心</a> | <a href="manage.aspx?action=exit">退出</a></p>
<h2><%= s_title %></h2>
<p>日期: <select name="select1"><% getkk(); %></select>
从 <select name="select2"><% getdb1(); %></select> 到 <select name="select3"><% getdb2(); %></select>
<asp:Button id="Button1" runat="server" Text="查询"></asp:Button></p>
<table border="1" width="100%">
<tr><td>IP地址</td><td>操作系统</td><td>浏览器</td><td>屏幕分辨率</td><td>访问页面</td><td>来源页面</td><td>最后访问时间</td><td>访问次数</td></tr>
<asp:Repeater id="Rpt" runat="server"><ItemTemplate>
<tr><td><%# DataBinder.Eval(Container.DataItem,"s_ip") %></td><td><%# DataBinder.Eval(Container.DataItem,"s_platform") %></td><td><%# DataBinder.Eval(Container.DataItem,"s_browser") %></td><td><%# DataBinder.Eval(Container.DataItem,"wh") %></td><td><%# HttpUtility.HtmlEncode(DataBinder.Eval(Container.DataItem,"s_curl").ToString()) %></td><td><%# HttpUtility.HtmlEncode(DataBinder.Eval(Container.DataItem,"s_furl").ToString()) %></td><td><%# DataBinder.Eval(Container.DataItem,"d_lvisit") %></td><td><%# DataBinder.Eval(Container.DataItem,"i_visitnum") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:TextBox id="TextBox1" runat="server" Visible="false"></asp:TextBox><asp:Button id="Button2" runat="server" Visible="false"></asp:Button>
<asp:DropDownList id="DropDownList1" runat="server" Visible="false"></asp:DropDownList><asp:DropDownList id="DropDownList2" runat="server" Visible="false"></asp:DropDownList><asp:DropDownList id="DropDownList3" runat="server" Visible="false"></asp:DropDownList>
</form>
</body>
</html>

<%@ Page language="c#" Codebehind="DoSQL.aspx.cs" AutoEventWireup="false" Inherits="TotalSystem.DoSQL" %>
<html>
<head><title>DoSQL</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><asp:TextBox id="TextBox1" runat="server" TextMode="MultiLine" Rows="8" Columns="80"></asp:TextBox></p>
<p><asp:Button id="Button1" runat="server" Text="执行"></asp:Button> <asp:Button id="Button2" runat="server" Text="清空"></asp:Button> <asp:Button id="Button3" runat="server" Text="查询"></asp:Button></p>
</form>
</body>
</html>

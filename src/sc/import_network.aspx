<%@ Page language="c#" Codebehind="import_network.aspx.cs" AutoEventWireup="false" Inherits="sc.import_network" %>
<html>
<head><title>导入网络数据</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2><asp:Label id="Label1" runat="server">导入网络IP段数据</asp:Label></h2>
<p>服务器上的数据文件 (每行: 起始IP 结束IP 网络名称): <asp:TextBox id="txtIPFile" runat="server" Width="300px"></asp:TextBox>
<asp:Button id="btnImport" runat="server" Text="导入"></asp:Button></p>
<p><asp:Label id="lblError" runat="server" ForeColor="Red"></asp:Label></p>
</form>
</body>
</html>

<%@ Page language="c#" Codebehind="WebForm2.aspx.cs" AutoEventWireup="false" Inherits="sc.WebForm2" %>
<html>
<head><title>WebForm2</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Button id="Button1" runat="server" Text="写入Cookie"></asp:Button>
<asp:Button id="Button2" runat="server" Text="读取Cookie"></asp:Button>
<asp:Button id="Button3" runat="server" Text="刷新"></asp:Button>
<br>
<asp:DropDownList id="dd1" runat="server"></asp:DropDownList>
<asp:DropDownList id="DropDownList1" runat="server"></asp:DropDownList>
<asp:Button id="Button4" runat="server" Text="显示选择"></asp:Button>
<br>
<% randomNumber(); %><img src="img/Img.gif" alt="随机数">
</form>
</body>
</html>

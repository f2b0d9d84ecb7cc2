<%@ Page language="c#" Codebehind="view.aspx.cs" AutoEventWireup="false" Inherits="sc.view" %>
<html>
<head><title><%= title %></title></head>
<body>
<h2><%= txtcaption %></h2>
<div><%= content %></div>
<p><a href="default.aspx">返回首页</a></p>
</body>
</html>

<%@ Page language="c#" Codebehind="ad.cs" AutoEventWireup="false" Inherits="sc.ad" %>
<html>
<head><title>广告服务</title></head>
<body>
<h2>广告服务</h2>
<p><a href="help.aspx?i=1">增值服务</a> | <a href="help.aspx?i=5">联系我们</a></p>
</body>
</html>

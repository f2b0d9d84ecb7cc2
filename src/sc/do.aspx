<%@ Page language="c#" Codebehind="do.aspx.cs" AutoEventWireup="false" Inherits="sc._do" %>
<html>
<head><title>系统功能演示</title></head>
<body>
<h2>系统功能演示</h2>
<p><a href="manage_count.aspx">进入演示账号的统计中心</a></p>
</body>
</html>

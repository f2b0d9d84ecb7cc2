<%@ Page language="c#" %>
<html>
<head><title>网站统计</title></head>
<body>
<h2>网站统计</h2>
<p>网站编号: <%= HttpUtility.HtmlEncode(Convert.ToString(Session["s_usernumber"])) %></p>
<p>账号: <%= HttpUtility.HtmlEncode(Convert.ToString(Session["uuid"])) %></p>
<p><a href="default.aspx">返回首页</a></p>
</body>
</html>

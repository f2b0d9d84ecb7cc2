<%@ Page language="c#" %>
<%@ Register TagPrefix="uc1" TagName="manage_bottom" Src="manage_bottom.ascx" %>
<% new milador.PublicMethod().checklogin("s_account"); %>
<html>
<head><title>统计中心</title></head>
<body>
<h2>统计中心</h2>
<ul>
<li><a href="manage.aspx">系统公告</a></li>
<li><a href="manage_webset.aspx?sn=<%= HttpUtility.UrlEncode(Convert.ToString(Session["s_usernumber"])) %>">修改网站信息</a></li>
<li><a href="manage_welcome.aspx">页面受欢迎度统计</a></li>
<li><a href="manage_wh.aspx">分辨率统计</a></li>
<li><a href="manage_come.aspx">来路统计</a></li>
<li><a href="manage_address.aspx">访问地区统计</a></li>
<li><a href="manage_area.aspx">省份统计</a></li>
<li><a href="manage_carea.aspx">访问明细</a></li>
<li><a href="manage_dp_day.aspx">每日数据对比</a></li>
<li><a href="manage_dp_come.aspx">来路对比</a></li>
<li><a href="manage_dp_area.aspx">地区对比</a></li>
<li><a href="manage_dp_keyword.aspx">关键字对比</a></li>
<li><a href="manage_datamore.aspx">历史详细数据查询</a></li>
<li><a href="manage_down.aspx">历史统计数据下载</a></li>
<li><a href="manage_Alexa.aspx">Alexa统计走势图</a></li>
<li><a href="manage.aspx?action=exit">退出</a></li>
</ul>
<uc1:manage_bottom id="manage_bottom1" runat="server"></uc1:manage_bottom>
</body>
</html>

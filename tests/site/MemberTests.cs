using System;
using NUnit.Framework;

namespace SiteTests
{
	/// <summary>One member whose site has visits today and yesterday; the statistics pages read them.</summary>
	[TestFixture]
	public class MemberTests
	{
		Browser b;
		string number, today, yesterday;

		void Visit(DateTime t, string ip, string page, string referrer, string wh, int city)
		{
			Site.Db.ExecuteSql("insert into t_visitinfo (s_usernumber,s_ip,s_browser,s_platform,d_fvisit,d_lvisit,i_ptoid,i_visitnum,i_class,s_furl,s_curl,i_gonum,i_dx,wh,intnet,inthv) values ('"
				+ number + "','" + ip + "','IE','WinXP','" + Site.Sql(t) + "','" + Site.Sql(t) + "',0,2,1,'" + referrer + "','" + page + "',1," + city + ",'" + wh + "',0,0)");
		}

		[TestFixtureSetUp]
		public void Seed()
		{
			b = new Browser();
			number = Site.Register(b, Site.NewAccount(), "pw");
			b.Get("manage_control.aspx");
			DateTime now = DateTime.Now.Date.AddHours(10), before = now.AddDays(-1);
			today = now.ToString("yyyy-MM-dd");
			yesterday = before.ToString("yyyy-MM-dd");
			Site.Db.ExecuteSql("delete from t_address where id in (900101,900102)");
			Site.Db.ExecuteSql("insert into t_address (id,ip1,ip2,city) values (900101,1,2,'北京市'),(900102,3,4,'广东省广州市')");
			Visit(now, "10.0.0.1", "http://site/a.html", "http://ref1.example/x", "1024X768", 900101);
			Visit(now, "10.0.0.2", "http://site/a.html", "http://ref1.example/x", "1024X768", 900101);
			Visit(now.AddHours(5), "10.0.0.3", "http://site/b.html", "1", "800X600", 900102);
			Visit(before, "10.0.0.4", "http://site/a.html", "http://ref2.example/", "1024X768", 900102);
			Site.Db.ExecuteSql("insert into t_origin (s_usernumber,s_keyword,d_date,i_search,i_num) values ('" + number + "','apple','" + Site.Sql(now) + "',2,3),('"
				+ number + "','apple','" + Site.Sql(before) + "',2,1),('" + number + "','pear','" + Site.Sql(before) + "',3,2)");
		}

		[Test]
		public void HubAfterLogin()
		{
			string account = Site.Db.ExecuteSqlReturnOne("select * from t_webinfo where s_usernumber='" + number + "'", "s_account");
			Browser member = new Browser();
			Site.Login(member, account, "pw");
			member.Get(member.Location);
			Assert.AreEqual("manage_count.aspx", member.Location);
			member.Get("manage_count.aspx");
			foreach (string page in new string[] { "manage_welcome.aspx", "manage_dp_keyword.aspx", "manage_down.aspx", "manage.aspx?action=exit" })
				StringAssert.Contains("href=\"" + page + "\"", member.Html);
			member.Get("manage_wh.aspx");
			StringAssert.Contains("1024X768", member.Html);
		}

		[Test]
		public void EditTheSiteDetails()
		{
			Browser member = new Browser();
			string mine = Site.Register(member, Site.NewAccount(), "pw");
			member.Get("manage_webset.aspx?sn=" + mine);
			StringAssert.Contains("value=\"http://t", member.Html);
			member.Post("weburl", "http://new.example.com", "webname", "新名字", "webclass", "14", "priv", "0", "addsort", "0", "webtext", "简介", "tel", "123", "Button1", "更新网站信息");
			Assert.AreEqual("更新信息完成!", member.Alert);
			Assert.AreEqual("http://new.example.com", Site.Db.ExecuteSqlReturnOne("select * from t_webinfo where s_usernumber='" + mine + "'", "s_weburl"));
			Assert.AreEqual("14", Site.Db.ExecuteSqlReturnOne("select * from t_webinfo where s_usernumber='" + mine + "'", "i_webclass"));
			Assert.AreEqual("0", Site.Db.ExecuteSqlReturnOne("select * from t_webinfo where s_usernumber='" + mine + "'", "i_private"));
			member.Get("manage_webset.aspx?sn=" + mine);
			StringAssert.Contains("<option selected=\"selected\" value=\"14\">", member.Html);
		}

		[Test]
		public void AddAFirstSiteForAnAccountWithout()
		{
			Browser member = new Browser();
			string account = Site.NewAccount();
			Site.Register(member, account, "pw");
			Site.Db.ExecuteSql("delete from t_webinfo where s_account='" + account + "'");
			member.Get("manage_control.aspx");
			Assert.IsNull(member.Location);
			member.Post("Button1", "添加我的网站");
			Assert.AreEqual("manage_webset.aspx", member.Location);
			member.Get("manage_webset.aspx");
			StringAssert.Contains("添加我的网站流量统计", member.Html);
			member.Post("weburl", "http://first.example.com", "webname", "first", "webclass", "2", "priv", "1", "addsort", "1", "Button1", "添加我的网站流量统计");
			Assert.AreEqual("开通完成!", member.Alert);
			Assert.AreEqual("http://first.example.com", Site.Db.ExecuteSqlReturnOne("select * from t_webinfo where s_account='" + account + "'", "s_weburl"));
			member.Get("manage_control.aspx");
			Assert.AreEqual("manage_count.aspx", member.Location);
		}

		[Test]
		public void NoticeAndExit()
		{
			Site.Db.ExecuteSql("delete from t_text where i_class=6");
			Site.Db.ExecuteSql("insert into t_text (i_class,m_text) values (6,'会员公告内容')");
			Browser member = new Browser();
			Site.Register(member, Site.NewAccount(), "pw");
			member.Get("manage.aspx");
			StringAssert.Contains("会员公告内容", member.Html);
			member.Get("manage.aspx?action=exit");
			member.Get("manage_wh.aspx");
			Assert.AreEqual("default.aspx", member.Location);
		}

		[Test]
		public void PagesWithoutLoginGoBackHome()
		{
			Browser stranger = new Browser();
			foreach (string page in new string[] { "manage.aspx", "manage_welcome.aspx", "manage_come.aspx", "manage_dp_day.aspx", "manage_down.aspx?d=" + today, "manage_webset.aspx", "manage_count.aspx", "register.aspx" })
			{
				stranger.Get(page);
				Assert.AreEqual("default.aspx", stranger.Location, page);
			}
		}

		[Test]
		public void PopularityTodayAndAnEarlierDay()
		{
			b.Get("manage_welcome.aspx");
			StringAssert.Contains("<a href='?d=" + yesterday + "'>", b.Html);
			StringAssert.Contains("<td>http://site/a.html</td><td>2</td>", b.Html);
			StringAssert.Contains("width='67%'", b.Html);
			StringAssert.Contains("<td>http://site/b.html</td><td>1</td>", b.Html);
			b.Get("manage_welcome.aspx?d=" + yesterday);
			StringAssert.Contains("<td>http://site/a.html</td><td>1</td>", b.Html);
			StringAssert.Contains("width='100%'", b.Html);
			StringAssert.DoesNotContain("b.html", b.Html);
		}

		[Test]
		public void Resolutions()
		{
			b.Get("manage_wh.aspx");
			StringAssert.Contains("<td>1024X768</td><td>3</td>", b.Html);
			StringAssert.Contains("width='75%'", b.Html);
			StringAssert.Contains("<td>800X600</td><td>1</td>", b.Html);
		}

		[Test]
		public void ReferrersWithTheFilterAndItsReset()
		{
			b.Get("manage_come.aspx");
			StringAssert.Contains("<a href='http://ref1.example/x' target=_blank>http://ref1.example/x</a></td><td>2</td>", b.Html);
			StringAssert.Contains("直接输入网址或书签</td><td>1</td>", b.Html);
			StringAssert.DoesNotContain("ref2", b.Html);
			b.Post("TextBox1", "%ref1%", "Button1", "筛选");
			StringAssert.Contains("ref1.example", b.Html);
			StringAssert.DoesNotContain("直接输入网址或书签", b.Html);
			b.Post("TextBox1", "%1%", "Button1", "筛选");
			StringAssert.Contains("http://ref1.example/x</a></td><td>2</td>", b.Html);
			StringAssert.Contains("直接输入网址或书签</td><td>1</td>", b.Html);
			b.Post("Button2", "重置");
			Assert.AreEqual("manage_come.aspx", b.Location);
			b.Get("manage_come.aspx?d=" + yesterday);
			StringAssert.Contains("http://ref2.example/", b.Html);
		}

		[Test]
		public void CitiesAndProvinces()
		{
			b.Get("manage_address.aspx");
			StringAssert.Contains("<td>北京市</td><td>2</td>", b.Html);
			StringAssert.Contains("<td>广东省广州市</td><td>2</td>", b.Html);
			StringAssert.Contains("width='50%'", b.Html);
			b.Get("manage_area.aspx");
			StringAssert.Contains("<td>北京市</td><td>2</td>", b.Html);
			StringAssert.Contains("<td>广东省</td><td>2</td>", b.Html);
		}

		[Test]
		public void VisitDetailsOfADay()
		{
			b.Get("manage_carea.aspx");
			StringAssert.Contains("10.0.0.3", b.Html);
			StringAssert.Contains("<td>北京市</td>", b.Html);
			StringAssert.DoesNotContain("10.0.0.4", b.Html);
			b.Get("manage_carea.aspx?d=" + yesterday);
			StringAssert.Contains("10.0.0.4", b.Html);
			StringAssert.DoesNotContain("10.0.0.1", b.Html);
		}

		void Compare(string page, string d2)
		{
			b.Get(page);
			b.Post("d1", yesterday, "d2", d2, "Button1", "对比");
		}

		[Test]
		public void CompareDays()
		{
			Compare("manage_dp_day.aspx", today);
			StringAssert.Contains("<td>" + yesterday + "</td><td>2</td><td>1</td><td>1</td><td>2</td>", b.Html);
			StringAssert.Contains("<td>" + today + "</td><td>6</td><td>3</td><td>3</td><td>2</td>", b.Html);
		}

		[Test]
		public void CompareReferrers()
		{
			Compare("manage_dp_come.aspx", today);
			StringAssert.Contains("<td>http://ref1.example/x</td><td>0</td><td>2</td><td><font color=green>↑2</font></td>", b.Html);
			StringAssert.Contains("<td>http://ref2.example/</td><td>1</td><td>0</td><td><font color=red>↓1</font></td>", b.Html);
			StringAssert.Contains("<td>直接输入网址或书签</td>", b.Html);
		}

		[Test]
		public void CompareCities()
		{
			Compare("manage_dp_area.aspx", today);
			StringAssert.Contains("<td>北京市</td><td>0</td><td>2</td><td><font color=green>↑2</font></td>", b.Html);
			StringAssert.Contains("<td>广东省广州市</td><td>1</td><td>1</td><td>-</td>", b.Html);
		}

		[Test]
		public void CompareKeywords()
		{
			Compare("manage_dp_keyword.aspx", today);
			StringAssert.Contains("<td>apple</td><td>1</td><td>3</td><td><font color=green>↑2</font></td>", b.Html);
			StringAssert.Contains("<td>pear</td><td>2</td><td>0</td><td><font color=red>↓2</font></td>", b.Html);
		}

		[Test]
		public void HistoryQueryBetweenTwoHours()
		{
			b.Get("manage_datamore.aspx");
			DateTime now = DateTime.Now;
			string day = now.Year + "-" + now.Month + "-" + now.Day;
			StringAssert.Contains("<option value='" + day + "'>", b.Html);
			b.Post("select1", day, "select2", "10", "select3", "10", "Button1", "查询");
			StringAssert.Contains("10.0.0.1", b.Html);
			StringAssert.DoesNotContain("10.0.0.3", b.Html);
			StringAssert.Contains("<option value='10' selected>10点</option>", b.Html);
		}

		[Test]
		public void CsvDownloadOfADay()
		{
			b.Get("manage_down.aspx");
			StringAssert.Contains("<a href='?d=" + today + "'>", b.Html);
			foreach (string day in new string[] { today, today.Replace("-", "/") })
			{
				b.Get("manage_down.aspx?d=" + day);
				string[] lines = b.Html.Split(new string[] { "\r\n" }, StringSplitOptions.None);
				Assert.AreEqual(4, lines.Length, day);
				StringAssert.StartsWith("IP地址,来自地区,", lines[0]);
				StringAssert.StartsWith("10.0.0.1,900101,WinXP,IE,1024X768,http://site/a.html,http://ref1.example/x,", lines[1]);
			}
			Assert.Throws<System.Net.WebException>(delegate { new Browser().Get("csv/" + today.Replace("-", "") + "_" + number + ".csv"); }, "the file is the member's alone");
		}

		[Test]
		public void AlexaPage()
		{
			b.Get("manage_Alexa.aspx");
			StringAssert.Contains("<p>网站: http://t", b.Html);
		}
	}
}

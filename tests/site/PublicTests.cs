using System;
using NUnit.Framework;

namespace SiteTests
{
	[TestFixture]
	public class PublicTests
	{
		[Test]
		public void HomePageShowsTheLoginForm()
		{
			Browser b = new Browser();
			b.Get("default.aspx");
			StringAssert.Contains("name=\"account\"", b.Html);
			StringAssert.Contains("return checklogin()", b.Html);
			StringAssert.Contains("getcode.aspx", b.Html);
		}

		[Test]
		public void CheckCodeIsAGif()
		{
			string type;
			byte[] gif = new Browser().GetBytes("getcode.aspx", out type);
			Assert.AreEqual("GIF8", System.Text.Encoding.ASCII.GetString(gif, 0, 4));
			StringAssert.AreEqualIgnoringCase("image/gif", type);
		}

		[Test]
		public void HomeLoginWithAWrongCodeIsRefused()
		{
			Browser b = new Browser();
			string account = Site.NewAccount();
			Site.Register(new Browser(), account, "pw1");
			b.Get("default.aspx");
			b.Post("account", account, "pass", "pw1", "gvnum", "", "ImageButton1.x", "1", "ImageButton1.y", "1");
			Assert.AreEqual("警告：验证码错误!", b.Alert, "no code was ever shown");
			b.Get("getcode.aspx");
			b.Get("default.aspx");
			b.Post("account", account, "pass", "pw1", "gvnum", "wrong", "ImageButton1.x", "1", "ImageButton1.y", "1");
			Assert.AreEqual("警告：验证码错误!", b.Alert);
			b.Get("manage_wh.aspx");
			Assert.AreEqual("default.aspx", b.Location);
		}

		[Test]
		public void HomeRegisterButtonGoesToReg()
		{
			Browser b = new Browser();
			b.Get("default.aspx");
			b.Post("ImageButton2.x", "1", "ImageButton2.y", "1");
			Assert.AreEqual("reg.aspx", b.Location);
		}

		[Test]
		public void RegisterAccountAndSiteThenRefuseTheSameAccount()
		{
			Browser b = new Browser();
			string account = Site.NewAccount();
			string number = Site.Register(b, account, "pw1");
			Assert.AreEqual("manage_count.aspx", b.Location);
			Assert.AreEqual(account.Substring(1, 1), number.Substring(0, 1));
			Assert.AreEqual("http://" + account + ".example.com", Site.Db.ExecuteSqlReturnOne("select * from t_webinfo where s_usernumber='" + number + "'", "s_weburl"));
			Site.Register(b, account, "pw2");
			StringAssert.StartsWith("该账号已经存在", b.Alert);
			Assert.AreEqual(1, Site.Db.SearchValue("select * from t_userinfo where s_account='" + account + "'"));
			Site.Db.ExecuteSql("delete from t_userinfo where s_account='x'");
			Site.Db.ExecuteSql("delete from t_webinfo where s_account='x'");
			number = Site.Register(new Browser(), "x", "pw1");
			StringAssert.IsMatch("^x[0-9]+$", number);
		}

		[Test]
		public void LoginControlLogsInAndRefusesWrongPasswordOrDisabledAccount()
		{
			string account = Site.NewAccount();
			Site.Register(new Browser(), account, "pw1");
			Browser b = new Browser();
			Site.Login(b, account, "pw1");
			Assert.AreEqual("manage_control.aspx", b.Location);
			b.Get("manage_control.aspx");
			Assert.AreEqual("manage_count.aspx", b.Location);

			b = new Browser();
			Site.Login(b, account, "bad");
			Assert.AreEqual("登录失败!", b.Alert);

			Site.Db.ExecuteSql("update t_userinfo set i_use=0 where s_account='" + account + "'");
			Site.Login(b, account, "pw1");
			Assert.AreEqual("警告：该账号已禁用!", b.Alert);
		}

		[Test]
		public void LoginControlRegisterButtonGoesToReg()
		{
			Browser b = new Browser();
			b.Get("help.aspx?i=7");
			b.Post("login1$Button2", "注册");
			StringAssert.EndsWith("/sc/reg.aspx", b.Url.AbsolutePath);
		}

		[Test]
		public void ResetPasswordWithTheRightAnswerOnly()
		{
			string account = Site.NewAccount();
			Site.Register(new Browser(), account, "pw1");
			Browser b = new Browser();
			b.Get("getpass.aspx");
			b.Post("account", account, "question", "q", "andwer", "wrong", "pass1", "pw2", "pass2", "pw2", "button1", "重设密码");
			Assert.AreEqual("重设失败!", b.Alert);
			b.Get("getpass.aspx");
			b.Post("account", account, "question", "q", "andwer", "a", "pass1", "pw2", "pass2", "pw2", "button1", "重设密码");
			Assert.AreEqual("重设成功!!", b.Alert);
			Site.Login(b, account, "pw2");
			Assert.AreEqual("manage_control.aspx", b.Location);
		}

		[Test]
		public void HelpTextAndNewsItem()
		{
			Site.Db.ExecuteSql("delete from t_text where i_class=3");
			Site.Db.ExecuteSql("insert into t_text (i_class,m_text) values (3,'常见问题的回答')");
			Browser b = new Browser();
			b.Get("help.aspx?i=3");
			StringAssert.Contains("常见问题的回答", b.Html);
			string caption = Site.NewAccount();
			Site.Db.ExecuteSql("insert into t_news (txtcaption,txtContent) values ('" + caption + "','新闻内容')");
			string id = Site.Db.ExecuteSqlReturnOne("select * from t_news where txtcaption='" + caption + "'", "id");
			b.Get("view.aspx?id=" + id);
			StringAssert.Contains("<h2>" + caption + "</h2>", b.Html);
			StringAssert.Contains("新闻内容", b.Html);
		}

		[Test]
		public void NewSitesTodayAndRankingWithPager()
		{
			string[] numbers = new string[27];
			for (int i = 0; i < numbers.Length; i++)
			{
				string account = Site.NewAccount();
				numbers[i] = Site.Register(new Browser(), account, "pw");
				Site.Db.ExecuteSql("insert into t_visitinfo (s_usernumber,d_fvisit,d_lvisit,i_gonum,i_visitnum) values ('" + numbers[i] + "','" + Site.Sql(DateTime.Now) + "','" + Site.Sql(DateTime.Now) + "'," + (1000 + i) + ",1)");
			}
			Browser b = new Browser();
			b.Get("viewnew.aspx");
			StringAssert.Contains("<a href='?page=2&action=&'>[2]</a>", b.Html);
			StringAssert.Contains("电脑网络", b.Html);
			b.Get("viewsort.aspx");
			StringAssert.Contains("site t", b.Html);
			int top = b.Html.IndexOf("siteview.aspx?u=" + numbers[26] + "'");
			Assert.That(top > 0 && top < b.Html.IndexOf("siteview.aspx?u=" + numbers[25] + "'"), "the most visited site comes first");
			b.Get("viewsort.aspx?page=2");
			StringAssert.Contains("<B>2</B>", b.Html);
		}

		[Test]
		public void SiteRecordAndItsViewPassword()
		{
			string account = Site.NewAccount();
			string number = Site.Register(new Browser(), account, "pw1");
			Browser b = new Browser();
			b.Get("siteview.aspx?u=" + number);
			StringAssert.Contains("http://" + account + ".example.com", b.Html);
			StringAssert.Contains("电脑网络", b.Html);
			b.Post("TextBox1", "pw1", "Button1", "查看统计");
			Assert.AreEqual("siteviewonline.aspx", b.Location);
			b.Get("siteviewonline.aspx");
			StringAssert.Contains(number, b.Html);
			number = Site.Register(new Browser(), "t<" + account, "pw1");
			b.Get("siteview.aspx?u=" + Uri.EscapeDataString(number));
			StringAssert.Contains("&lt;" + number.Substring(1), b.Html);
			b.Get("siteview.aspx?u=nosuchsite");
			StringAssert.Contains("读取数据出错!", b.Html);
		}

		[Test]
		public void CountRecordsVisitsReferrersKeywordsNetworkAndCity()
		{
			string number = Site.Register(new Browser(), Site.NewAccount(), "pw");
			Site.Db.ExecuteSql("delete from t_network where ip1=2130706432");
			Site.Db.ExecuteSql("insert into t_network (ip1,ip2,intNet) values (2130706432,2147483647,3)");
			Site.Db.ExecuteSql("delete from t_address where id=900001");
			Site.Db.ExecuteSql("insert into t_address (id,ip1,ip2,city) values (900001,2130706432,2147483647,'北京市')");
			Browser b = new Browser();
			b.Get("count.aspx?uuid=" + number + "&w=1024&h=768&turl=http://www.google.com/search?q=apple*hl=en&curl=http://site/a.html");
			Assert.AreEqual("", b.Html.Trim());
			b.Get("count.aspx?uuid=" + number + "&w=1024&h=768&turl=http://www.google.com/search?q=apple&curl=http://site/b.html");
			Assert.AreEqual(1, Site.Db.SearchValue("select * from t_visitinfo where s_usernumber='" + number + "'"));
			Assert.AreEqual("2", Site.Db.ExecuteSqlReturnOne("select * from t_visitinfo where s_usernumber='" + number + "'", "i_visitnum"));
			Assert.AreEqual("1024X768", Site.Db.ExecuteSqlReturnOne("select * from t_visitinfo where s_usernumber='" + number + "'", "wh"));
			Assert.AreEqual("3", Site.Db.ExecuteSqlReturnOne("select * from t_visitinfo where s_usernumber='" + number + "'", "intnet"));
			Assert.AreEqual("900001", Site.Db.ExecuteSqlReturnOne("select * from t_visitinfo where s_usernumber='" + number + "'", "i_dx"));
			Assert.AreEqual("http://www.google.com/search?q=apple&hl=en", Site.Db.ExecuteSqlReturnOne("select * from t_visitinfo where s_usernumber='" + number + "'", "s_furl"));
			Assert.AreEqual("1", Site.Db.ExecuteSqlReturnOne("select * from t_origin where s_usernumber='" + number + "' and s_keyword='apple'", "i_num"));

			string baidu = Site.Register(new Browser(), Site.NewAccount(), "pw");
			b.Get("count.aspx?uuid=" + baidu + "&w=800&h=600&turl=http://www.baidu.com/s?wd=pear*ie=utf-8&curl=http://site/");
			Assert.AreEqual("3", Site.Db.ExecuteSqlReturnOne("select * from t_origin where s_usernumber='" + baidu + "' and s_keyword='pear'", "i_search"));
			Assert.AreEqual("3", Site.Db.ExecuteSqlReturnOne("select * from t_visitinfo where s_usernumber='" + baidu + "'", "i_class"));
		}

		[Test]
		public void CountIgnoresUnknownAndDisabledSites()
		{
			string number = Site.Register(new Browser(), Site.NewAccount(), "pw");
			Site.Db.ExecuteSql("update t_webinfo set i_use=0 where s_usernumber='" + number + "'");
			new Browser().Get("count.aspx?uuid=" + number + "&w=1&h=1&curl=x");
			new Browser().Get("count.aspx?uuid=nosuchsite&w=1&h=1&curl=x");
			Assert.AreEqual(0, Site.Db.SearchValue("select * from t_visitinfo where s_usernumber in ('" + number + "','nosuchsite')"));
		}

		[Test]
		public void DemoSessionOpensTheDemoSite()
		{
			Browser b = new Browser();
			b.Get("do.aspx");
			b.Get("manage_Alexa.aspx");
			Assert.IsNull(b.Location);
			StringAssert.Contains("<p>网站: </p>", b.Html);
		}

		[Test]
		public void OtherPublicPagesOpen()
		{
			Browser b = new Browser();
			b.Get("Buy.aspx");
			StringAssert.Contains("name=\"gvnum\"", b.Html);
			b.Get("ad.aspx");
			StringAssert.Contains("广告服务", b.Html);
			string account = Site.NewAccount();
			Site.Register(b, account, "pw");
			b.Get("register.aspx");
			StringAssert.Contains(account, b.Html);
			b.Post("Button1", "设置我的网站");
			Assert.AreEqual("manage_webset.aspx", b.Location);
		}

		[Test]
		public void WebForm2CookieListAndImage()
		{
			Browser b = new Browser();
			b.Get("WebForm2.aspx");
			StringAssert.Contains("img/Img.gif", b.Html);
			string type;
			Assert.AreEqual("GIF8", System.Text.Encoding.ASCII.GetString(b.GetBytes("img/Img.gif", out type), 0, 4));
			b.Post("Button2", "读取Cookie");
			StringAssert.StartsWith("<html>", b.Html);
			b.Post("Button1", "写入Cookie");
			b.Post("Button2", "读取Cookie");
			StringAssert.IsMatch("^[^<]+!<html>", b.Html); // the cookie's text, as this client hands back its UTF-8 bytes
			b.Post("dd1", "3", "Button4", "显示选择");
			StringAssert.Contains("si:=2<BR>sv:=3", b.Html);
			Assert.AreEqual(3, System.Text.RegularExpressions.Regex.Matches(b.Html, "<option").Count);
		}
	}
}

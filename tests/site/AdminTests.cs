/*
 * NUnit tests of the site's admin pages, run through the Browser and Site helpers and checked in
 * the returned HTML, alerts and redirect locations, and in the database through Site.Db. Each test
 * makes its own accounts with Site.NewAccount, so tests share no users. Admin rights are granted
 * by a direct SQL update of i_class before logging in.
 */
using System;
using System.IO;
using NUnit.Framework;

namespace SiteTests
{
	[TestFixture]
	public class AdminTests
	{
		/// <summary>A new admin (i_class = 1) logged in through the login control.</summary>
		static Browser Admin(out string account)
		{
			account = Site.NewAccount();
			Site.Register(new Browser(), account, "pw");
			// The login comes after this update and on a new Browser, so the session starts with
			// admin rights.
			Site.Db.ExecuteSql("update t_userinfo set i_class=1 where s_account='" + account + "'");
			Browser b = new Browser();
			Site.Login(b, account, "pw");
			return b;
		}

		[Test]
		public void AdminOpensThePlatformAndLogsOut()
		{
			string account;
			Browser b = Admin(out account);
			b.Get("manage_admin.aspx");
			StringAssert.Contains("欢迎进入管理平台", b.Html);
			StringAssert.Contains("manage_admin_user.aspx", b.Html);
			// After action=exit both the platform and its user page must redirect to default.aspx.
			b.Get("manage_admin.aspx?action=exit");
			Assert.AreEqual("default.aspx", b.Location);
			b.Get("manage_admin_user.aspx");
			Assert.AreEqual("default.aspx", b.Location);
		}

		[Test]
		public void MemberIsNotAnAdmin()
		{
			Browser b = new Browser();
			Site.Register(b, Site.NewAccount(), "pw");
			foreach (string page in new string[] { "manage_admin.aspx", "manage_admin_cp.aspx", "manage_admin_news.aspx", "manage_admin_user.aspx" })
			{
				b.Get(page);
				Assert.AreEqual("default.aspx", b.Location, page);
			}
		}

		[Test]
		public void ChangeThePasswordOnlyWithTheOldOne()
		{
			string account;
			Browser b = Admin(out account);
			b.Get("manage_admin_cp.aspx");
			// A wrong old password is refused with an alert; the right one sets pw2, and a fresh
			// login with pw2 lands on manage_control.aspx.
			b.Post("oldpass", "bad", "newpass1", "pw2", "newpass2", "pw2", "Button1", "修改密码");
			Assert.AreEqual("密码出错!", b.Alert);
			b.Get("manage_admin_cp.aspx");
			b.Post("oldpass", "pw", "newpass1", "pw2", "newpass2", "pw2", "Button1", "修改密码");
			Assert.AreEqual("更新完成!", b.Alert);
			b = new Browser();
			Site.Login(b, account, "pw2");
			Assert.AreEqual("manage_control.aspx", b.Location);
		}

		[Test]
		public void SaveATextOfOneClassAndReadItBack()
		{
			string account;
			Browser b = Admin(out account);
			b.Get("manage_admin_news.aspx");
			StringAssert.Contains("<option value=\"9\">系统功能演示</option>", b.Html);
			// Posting __EVENTTARGET dd1 makes the class list post back as if changed to 5 before
			// the text is saved.
			b.Post("__EVENTTARGET", "dd1", "dd1", "5");
			string text = "联系电话 <a href=\"help.aspx\">" + account + "</a>";
			b.Post("dd1", "5", "content1", text, "Button1", "保存");
			Assert.AreEqual("保存完成!", b.Alert);
			Assert.AreEqual("manage_admin_news.aspx?dd1=5", b.Location);
			b.Get(b.Location);
			// In the editor the saved text comes back HTML-encoded inside the textarea, while
			// help.aspx?i=5 shows it as markup.
			StringAssert.Contains(">联系电话 &lt;a href=&quot;help.aspx&quot;&gt;" + account + "&lt;/a&gt;</textarea>", b.Html);
			b.Get("help.aspx?i=5");
			StringAssert.Contains(text, b.Html);
		}

		[Test]
		public void ListSearchDisableEnableAndDeleteAMember()
		{
			string admin;
			Browser b = Admin(out admin);
			string member = Site.NewAccount();
			Site.Register(new Browser(), member, "pw");
			// The member's id is read from the database to build the setuse and del links below.
			string id = Site.Db.ExecuteSqlReturnOne("select * from t_userinfo where s_account='" + member + "'", "id");
			b.Get("manage_admin_user.aspx");
			StringAssert.Contains("<td>" + member + "</td>", b.Html);
			// The list must show the member but not the admin.
			StringAssert.DoesNotContain("<td>" + admin + "</td>", b.Html);
			b.Post("TextBox1", member, "Button4", "搜索");
			StringAssert.Contains("<td>" + member + "</td>", b.Html);
			StringAssert.Contains("<B>1</B>", b.Html);
			StringAssert.DoesNotContain("<td>" + admin, b.Html);
			b.Get("manage_admin_user.aspx?action=search&s_value=" + member);
			StringAssert.Contains("<td>" + id + "</td><td>" + member + "</td>", b.Html);
			b.Get("manage_admin_user.aspx?action=setuse&use=0&idid=" + id + "&url=manage_admin_user.aspx");
			Assert.AreEqual("设置成功!", b.Alert);
			Assert.AreEqual("0", Site.Db.ExecuteSqlReturnOne("select * from t_userinfo where id=" + id, "i_use"));
			b.Get("manage_admin_user.aspx?action=setuse&use=1&idid=" + id + "&url=manage_admin_user.aspx");
			Assert.AreEqual("1", Site.Db.ExecuteSqlReturnOne("select * from t_userinfo where id=" + id, "i_use"));
			b.Get("manage_admin_user.aspx?action=setuse&use=1&idid=" + id + "&url=manage_admin_user.aspx?action=search*s_value=o'brien");
			StringAssert.StartsWith("manage_admin_user.aspx?action=search", b.Location);
			StringAssert.EndsWith(@"s_value=o\u0027brien", b.Location);
			b.Get("manage_admin_user.aspx?action=del&idid=" + id);
			Assert.AreEqual("删除成功!", b.Alert);
			// After deletion no row with that id may remain.
			Assert.AreEqual(0, Site.Db.SearchValue("select * from t_userinfo where id=" + id));
		}

		[Test]
		public void SqlConsoleRunsAStatementAndShowsAQuery()
		{
			Browser stranger = new Browser();
			stranger.Get("../TotalSystem/DoSQL.aspx");
			// A visitor without an admin login is sent to ../sc/default.aspx and never sees the
			// console's text box.
			Assert.AreEqual("../sc/default.aspx", stranger.Location);
			StringAssert.DoesNotContain("TextBox1", stranger.Html);
			string caption = Site.NewAccount(), account;
			Browser b = Admin(out account);
			b.Get("../TotalSystem/DoSQL.aspx");
			b.Post("TextBox1", "insert into t_news (txtcaption,txtContent) values ('" + caption + "','<b>')", "Button1", "执行");
			Assert.AreEqual("命令执行成功", b.Alert);
			// select top 1 is T-SQL; the header is expected as txtcontent in lower case, as
			// PostgreSQL folds unquoted names, and the value HTML-encoded as &lt;b&gt;.
			b.Post("TextBox1", "select top 1 txtcaption,txtContent from t_news where txtcaption='" + caption + "'", "Button3", "查询");
			StringAssert.StartsWith("<table border=1><tr><td>txtcaption</td><td>txtcontent</td></tr><tr><td>" + caption + "</td><td>&lt;b&gt;</td></tr></table>", b.Html);
			// The clear button empties the text box, so the posted statement is not echoed back.
			b.Post("TextBox1", "select 1", "Button2", "清空");
			StringAssert.Contains("</textarea>", b.Html);
			StringAssert.DoesNotContain("select 1", b.Html);
		}

		[Test]
		public void ImportNetworkRangesOfKnownNetworksOnly()
		{
			string file = Path.GetTempFileName();
			File.WriteAllText(file, "202.96.0.0 202.96.255.255 上海电信\n10.1.0.0   10.1.255.255  某公司\n58.16.0.0 58.16.255.255 贵州网通\n", System.Text.Encoding.Default);
			// Removing those two ranges first keeps the count of 2 true when the test runs again.
			Site.Db.ExecuteSql("delete from t_network where ip1 in (3395289088,974127104)");
			Browser b = new Browser();
			b.Get("import_network.aspx");
			b.Post("txtIPFile", file, "btnImport", "导入");
			Assert.AreEqual("成功导入2条记录！", b.Alert);
			Assert.AreEqual("1", Site.Db.ExecuteSqlReturnOne("select * from t_network where ip1=3395289088 and ip2=3395354623", "intNet"));
			Assert.AreEqual("2", Site.Db.ExecuteSqlReturnOne("select * from t_network where ip1=974127104", "intNet"));
			// An empty file name and a missing file are reported in the page rather than by alert.
			b.Post("txtIPFile", "", "btnImport", "导入");
			StringAssert.Contains("IP数据文件不能为空", b.Html);
			b.Post("txtIPFile", file + ".missing", "btnImport", "导入");
			StringAssert.Contains("IP数据文件不存在", b.Html);
			File.Delete(file);
		}
	}
}

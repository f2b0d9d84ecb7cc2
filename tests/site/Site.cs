using System;
using System.Threading;
using milador;
using NUnit.Framework;

namespace SiteTests
{
	/// <summary>Accounts and data that the tests put into the served site's database.</summary>
	public static class Site
	{
		static int serial;
		const string Letters = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
		public static readonly DataAccess Db = new DataAccess();

		/// <summary>A new account name; its second letter varies, since registration derives the
		/// site number from that letter and the current second.</summary>
		public static string NewAccount()
		{
			int n = Interlocked.Increment(ref serial);
			return "t" + Letters[n % Letters.Length] + DateTime.Now.ToString("HHmmss") + n;
		}

		/// <summary>Registers an account and its site through reg.aspx; the browser is then logged in.</summary>
		public static string Register(Browser b, string account, string password)
		{
			b.Get("reg.aspx");
			b.Post("account", account, "password1", password, "password2", password, "email", account + "@example.com",
				"qq", "1", "question", "q", "answer", "a", "webname", "site " + account, "weburl", "http://" + account + ".example.com",
				"tjopen", "1", "Button1", "注册");
			return Db.ExecuteSqlReturnOne("select * from t_webinfo where s_account='" + account + "'", "s_usernumber");
		}

		/// <summary>Logs in through the login control (login.ascx on help.aspx).</summary>
		public static void Login(Browser b, string account, string password)
		{
			b.Get("help.aspx?i=7");
			b.Post("login1$account", account, "login1$pass", password, "login1$Button1", "登录");
		}

		public static string Sql(DateTime t)
		{
			return t.ToString("yyyy-MM-dd HH:mm:ss");
		}
	}
}

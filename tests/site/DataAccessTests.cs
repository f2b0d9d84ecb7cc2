using System;
using System.Data;
using milador;
using NUnit.Framework;

namespace SiteTests
{
	[TestFixture]
	public class DataAccessTests
	{
		[Test]
		public void StatementCountValueAndPage()
		{
			DataAccess db = new DataAccess();
			string tag = Site.NewAccount();
			for (int i = 1; i <= 5; i++)
				db.ExecuteSql("insert into t_news (txtcaption,txtContent) values ('" + tag + "','body " + i + "')");
			Assert.AreEqual(5, db.SearchValue("select * from t_news where txtcaption='" + tag + "' order by id"));
			Assert.AreEqual("body 1", db.ExecuteSqlReturnOne("select top 1 * from t_news where txtcaption='" + tag + "' order by id", "txtContent"));
			DataTable page = db.DsPage("select * from t_news where txtcaption='" + tag + "' order by id", 2, 2, 5).Tables[0];
			Assert.AreEqual(2, page.Rows.Count);
			Assert.AreEqual("body 3", page.Rows[0]["txtContent"]);
			Assert.AreEqual("", db.ExecuteSqlReturnOne("select * from t_news where txtcaption='none " + tag + "'", "txtContent"));
		}

		[Test]
		public void DatabaseErrorsReachTheCaller()
		{
			DataAccess db = new DataAccess();
			StringAssert.Contains("t_nosuchtable", Assert.Throws<Exception>(delegate { db.ExecuteSql("insert into t_nosuchtable values (1)"); }).Message);
			StringAssert.Contains("nosuchcolumn", Assert.Throws<Exception>(delegate { db.SearchValue("select nosuchcolumn from t_news"); }).Message);
		}
	}
}

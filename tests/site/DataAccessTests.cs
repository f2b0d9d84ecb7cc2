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
			// Twice as many failures as the pool holds (site.tests.dll.config): each must give its connection back.
			for (int i = 0; i < 2; i++)
			{
				StringAssert.Contains("t_nosuchtable", Assert.Throws<Exception>(delegate { db.ExecuteSql("insert into t_nosuchtable values (1)"); }).Message);
				StringAssert.Contains("nosuchcolumn", Assert.Throws<Exception>(delegate { db.SearchValue("select nosuchcolumn from t_news"); }).Message);
				StringAssert.Contains("nosuchcolumn", Assert.Throws<Exception>(delegate { db.ExecuteSqlReturnOne("select nosuchcolumn from t_news", "id"); }).Message);
				StringAssert.Contains("nosuchcolumn", Assert.Throws<Exception>(delegate { db.CreateDataTable("select nosuchcolumn from t_news"); }).Message);
				StringAssert.Contains("nosuchcolumn", Assert.Throws<Exception>(delegate { db.CreateDataSet("select nosuchcolumn from t_news", "t"); }).Message);
				StringAssert.Contains("nosuchcolumn", Assert.Catch(delegate { db.DsPage("select nosuchcolumn from t_news", 1, 5, 5); }).Message);
			}
			Assert.AreEqual(1, db.SearchValue("select 1"));
		}
	}
}

/*
 * Runs SQL Server queries for DBAccess. Each call opens a new SqlConnection and closes it in a
 * finally block, so no connection stays open between calls. Errors are rethrown as plain
 * Exceptions that carry only the original message. DsPage and DispPageList share state: DsPage
 * records the page, total count and page size, and DispPageList writes page links from them, so it
 * has to run after DsPage on the same instance.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace milador
{
	public class SQLAccess : DBAccess
	{
		private SqlConnection m_connect;
		private string m_strConnect="";
		private int m_currentPage = 0;
		private int m_count = 0;
		private int m_pagesize = 0;

        public SQLAccess(string strConnect)
        {
            m_connect = null;
            m_strConnect = strConnect;
        }

		// 打开连接
		private void OpenConnect()
		{
			try
			{
				// The field is overwritten on every open, so calls on one instance must not
				// overlap.
				m_connect = new SqlConnection(m_strConnect);

				m_connect.Open();
			}
			catch(Exception e)
			{
				throw new Exception(e.Message);
			}
		}

		// 关闭连接
		private void CloseConnect()
		{
			if( m_connect != null )
				m_connect.Close();
		}

        //通过SQL创建DataSet，主要用于数据集的创建
        public override DataSet CreateDataSet(string strSql, string tbName)
        {
            //创建数据集
            try
            {
                OpenConnect();
                SqlDataAdapter da = new SqlDataAdapter(strSql, m_connect);
                DataSet ds = new DataSet();
                da.Fill(ds, tbName);
                return ds;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                CloseConnect();
            }
        }

		public override DataTable CreateDataTable(string strSql)
		{
			try
			{
				OpenConnect();
				SqlDataAdapter da = new SqlDataAdapter(strSql, m_connect);
				DataSet ds = new DataSet();
				da.Fill(ds);

				// Only the first result table is returned; if a batch yields several tables, the
				// rest are dropped.
				return ds.Tables[0];
			}
			catch(Exception e)
			{
				throw new Exception(e.Message);
			}
			finally
			{
				CloseConnect();
			}
		}

		// 执行SQL语句
		public override void ExecuteSql( string strSql)
		{
			try
			{
				OpenConnect();
				SqlCommand cmd = new SqlCommand(strSql, m_connect);
				cmd.ExecuteNonQuery();
			}
			catch(SqlException e)
			{
				throw new Exception(e.Message);
			}
			finally
			{
				CloseConnect();
			}
		}

		public override string ExecuteSqlReturnOne(string strSql, string strField)
		{
			string strValue="";

			try
			{
				OpenConnect();
				SqlDataAdapter da = new SqlDataAdapter(strSql, m_connect);
				DataSet ds = new DataSet();
				da.Fill(ds, "tmp");
				if(ds.Tables["tmp"].Rows.Count > 0)
				{
                    // Reads the named column of the first row only and trims it; when there are no
                    // rows the result stays an empty string.
                    strValue = ds.Tables["tmp"].Rows[0][strField].ToString().Trim();
				}
			
				ds.Clear();
			}
			catch(SqlException e)
			{
				throw new Exception(e.Message);
			}
			finally
			{
				CloseConnect();
			}

			return strValue;
		}

		public override int SearchValue(string strSql)
		{
			try
			{
				OpenConnect();
				SqlDataAdapter da = new SqlDataAdapter(strSql, m_connect);
				DataSet ds = new DataSet();
				da.Fill(ds, "tmp");

				// Returns how many rows the query yields, not a value from them, so a COUNT(*)
				// query returns 1.
				return ds.Tables["tmp"].Rows.Count;
			}
			catch(SqlException e)
			{
				throw new Exception(e.Message);
			}
			finally
			{
				CloseConnect();
			}
		}

		//分页
		public override DataSet DsPage(string sql, int page, int pagesize, int count)
		{
			DataSet ds = new DataSet();//这里是分页后用于输出的表
			DataSet ds2 = new DataSet();//这里是完整的表，用户取得总记录数
			OpenConnect();
			try
			{
				SqlCommand SelectCommand = new SqlCommand(sql,m_connect);
				SqlDataAdapter myCommand = new SqlDataAdapter(SelectCommand);
				myCommand.Fill(ds2);
				// Loads only the window for the requested page: page 3 with pagesize 10 starts at
				// row 20 and keeps 10 rows.
				myCommand.Fill(ds, (page-1)*pagesize, pagesize, "temp");
				m_currentPage = page;
				// The total count comes from the caller, not from the rows loaded above.
				m_count = count;
				m_pagesize = pagesize;
			}
			finally
			{
				CloseConnect();
			}
			return ds;
		}

		//显示分页信息
		public override void DispPageList()
		{
			if(m_count != 0)
			{
				int i;
				// Rounds the page count up: 25 records at 10 per page give 3 pages.
				if( m_count%m_pagesize == 0)
					i = m_count/m_pagesize;
				else
					i = m_count/m_pagesize+1;

				HttpContext.Current.Response.Write("页:");
				int j = 1;
				while( i > 0 )
				{
					// The current page is shown in bold without a link; every other page links
					// back with its number, the action and the extra parameter text.
					if( j == m_currentPage)
						HttpContext.Current.Response.Write("<B>" + (m_currentPage).ToString() + "</B>");
					else
						HttpContext.Current.Response.Write("<a href='?page=" + j.ToString() + "&action=" + m_action + "&" + m_param + "'>[" + j.ToString()+ "]</a>");
					j++;
					i--;
				}
			}
			else
				HttpContext.Current.Response.Write("没有记录!");
		}
	}
}

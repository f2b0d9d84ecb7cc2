/*
 * Routes every query through one DBAccess backend chosen from configuration and forwards each call
 * to it unchanged. Paging keeps state: DsPage stores the page, count and size inside that backend,
 * and DispPageList on the same instance later writes links from them.
 */
using System.Data;
using System.Configuration;

namespace milador
{
	/// <summary>
	/// 数据库访问类
	/// </summary>

	public class DataAccess 
	{
		string strConn = ConfigurationSettings.AppSettings["connectstring"];
		string strDataType = ConfigurationSettings.AppSettings["DatabaseType"];

        public string m_action; //用于Url传递操作
        public string m_param;  //用于Url传递参数

		//数据库访问类对象
		private DBAccess m_db;

		//构造函数
		public DataAccess()
		{
			// Only the exact value "access" skips creating a backend; any other value, or a
			// missing setting, selects SQLAccess with the configured connection string.
			if(strDataType != null && strDataType == "access")
                return;
			else
				m_db = new SQLAccess(strConn);
		}

        //通过SQL创建DataSet，主要用于数据集的创建
        public DataSet CreateDataSet(string strSql, string tbName)
        {
            return m_db.CreateDataSet(strSql, tbName);
        }

		public DataTable CreateDataTable(string strSql)
		{
			return m_db.CreateDataTable(strSql);
		}

		//返回符合条件的记录数
		public int SearchValue(string strSql)
		{
			return m_db.SearchValue(strSql);
		}

		//执行sql语句
		public void ExecuteSql(string strSql)
		{
			m_db.ExecuteSql(strSql);
		}

		//执行sql语句返回一行记录的执定值
		public string ExecuteSqlReturnOne(string strSql, string strField)
		{
			return m_db.ExecuteSqlReturnOne(strSql, strField);
		}

		//创建分页的DataSet
		public DataSet DsPage(string sql, int page, int pagesize, int count)
		{
			return m_db.DsPage(sql, page, pagesize, count);
		}

		//输出分页信息
		public virtual void DispPageList()
		{
			// The action and extra query text are copied onto the backend just before writing, so
			// values set after DsPage still reach the links.
			m_db.m_param = m_param;
			m_db.m_action = m_action;
			m_db.DispPageList();
		}
	}
}

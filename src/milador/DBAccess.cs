using System.Data;

namespace milador
{
	/// <summary>
	/// 数据库访问抽象类
	/// 由派生类分别实现数据库访问的方法
	/// </summary>
	public class DBAccess
	{
		public string m_action;
		public string m_param;
		
		public DBAccess() {}

		/// <summary>
		/// 该方法实现创建一个数据集并返回的功能
		/// </summary>
		/// <param name="strSql">strString 类型值表示SQL语句</param>
		/// <param name="tbName">strString 类型值表示数据集中表的名称</param>
		/// <returns>一个数据集</returns>
		public virtual DataSet CreateDataSet(string strSql,string tbName)
		{
			return null;
		}
		/// <summary>
		/// 该方法实现创建一个数据表并返回的功能
		/// </summary>
		/// <param name="strSql">strString 类型值表示SQL语句</param>
		/// <returns>一个数据表</returns>
		public virtual DataTable CreateDataTable(string strSql)
		{
			return null;
		}
		/// <summary>
		/// 该方法实现执行一条SQL语句
		/// </summary>
		/// <param name="strSql">strString 类型值表示SQL语句</param>
		public virtual void ExecuteSql(string strSql)
		{
		}		

		/// <summary>
		/// Returns the value of strField from the query result as a string.
		/// </summary>
		public virtual string ExecuteSqlReturnOne(string strSql,string strField)
		{
			return null;
		}

		public virtual int SearchValue(string strSql)
		{
			return 0;
		}

		/// <summary>
		/// Returns one page of the query result; count is the total row count, which callers take
		/// from SearchValue.
		/// </summary>
		public virtual DataSet DsPage(string sql,int page,int pagesize,int count)
		{
			return null;
		}


		public virtual void DispPageList()
		{
		}
	}	
}

/*
 * Ranking page that sums i_gonum per s_usernumber in t_visitinfo, keeps only sites whose t_webinfo
 * row has i_use, i_private and s_addsort all set to 1, takes the top 100 by that total and shows
 * them 25 per page in the Rp repeater. The get helpers each run their own query to look up a
 * site's category, name or URL by s_usernumber.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using milador;

namespace sc
{
	/// <summary>
	/// viewsort 类注释.
	///  类名称：viewsort
	///  创建时间：2007-03-06 14:59:12
	///	 功能：点击排行
	/// </summary>
	///
	public class viewsort : System.Web.UI.Page
	{
		public string s_title;
		protected System.Web.UI.WebControls.Repeater Rp;
		public milador.PublicMethod pm;
		public milador.DataAccess db;
		private void Page_Load(object sender, System.EventArgs e)
		{
			pm=new PublicMethod();
			s_title=pm.ChangeTitle("网站排行榜");
			db=new DataAccess();
			// 在此处放置用户代码以初始化页面
			int i=0;

			int page=1;
			// As on the new-sites page, an absent, empty or zero page parameter means page 1.
			if (Request["page"]==""||Request["page"]==null)
				page=1;
			else
			{
				page=System.Convert.ToInt32(Request["page"]);
				if (page==0)
					page=1;
			}

			// The ranking query runs once for the count passed to DsPage and again for the page
			// itself, so the two strings must stay identical.
			i=db.SearchValue("select top 100 s_usernumber,sum(i_gonum) as ccc from t_visitinfo where s_usernumber in (Select s_usernumber from t_webinfo where i_use=1 and i_private=1 and s_addsort=1) group by s_usernumber order by ccc desc");
			Rp.DataSource=db.DsPage("select top 100 s_usernumber,sum(i_gonum) as ccc from t_visitinfo where s_usernumber in (Select s_usernumber from t_webinfo where i_use=1 and i_private=1 and s_addsort=1) group by s_usernumber order by ccc desc",page,25,i).Tables[0];
			Rp.DataBind();
		}

		public string getclassname(string svalue)
		{
			int i_webkind=0;
			// If the lookup returns null, Convert.ToInt32 yields 0 and classname then returns the
			// empty string; a non-numeric value throws instead.
			i_webkind=System.Convert.ToInt32(db.ExecuteSqlReturnOne("select * from t_webinfo where s_usernumber='"+SqlText(svalue)+"'","i_webclass"));
			return classname(i_webkind);
		}

		public string getwebname(string svalue)
		{
			return db.ExecuteSqlReturnOne("select * from t_webinfo where s_usernumber='"+SqlText(svalue)+"'","s_webname");
		}
		public string getweburl(string svalue)
		{
			return db.ExecuteSqlReturnOne("select * from t_webinfo where s_usernumber='"+SqlText(svalue)+"'","s_weburl");
		}

		/// <summary>
		/// Doubles each single quote so the value fits inside the quoted SQL literals above, for
		/// example a'b becomes a''b; null becomes the empty string.
		/// </summary>
		private static string SqlText(string svalue)
		{
			if (svalue==null)
				return "";
			return svalue.Replace("'","''");
		}

		/// <summary>
		/// Same 1 to 15 mapping as on the new-sites page; unknown codes give the empty string.
		/// </summary>
		public string classname(int i_class)
		{
			string name="";
			switch (i_class)
			{
				case 1:
					name="电脑网络";
					break;
				case 2:
					name="综合网站";
					break;
				case 3:
					name="休闲娱乐";
					break;
				case 4:
					name="生活资讯";
					break;
				case 5:
					name="文化艺术";
					break;
				case 6:
					name="教育培训";
					break;
				case 7:
					name="情感交流";
					break;
				case 8:
					name="体育健身";
					break;
				case 9:
					name="医药卫生";
					break;
				case 10:
					name="新闻媒体";
					break;
				case 11:
					name="游戏世界";
					break;
				case 12:
					name="地方热线";
					break;
				case 13:
					name="公司企业";
					break;
				case 14:
					name="论坛社区";
					break;
				case 15:
					name="其它类别";
					break;
			}
			return name;
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}

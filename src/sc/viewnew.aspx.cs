/*
 * Lists sites in t_webinfo that were registered on the current day and have i_private set to 1, 25
 * per page, and binds the chosen page to the Rp repeater; classname turns a numeric category into
 * its display name.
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
	/// viewnew 类注释.
	///  类名称：viewnew
	///  创建时间：2007-03-06 14:55:38
	///	 功能：查看新加入网站
	/// </summary>
	///
	public class viewnew : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Repeater Rp;
		public string s_title;
		public milador.PublicMethod pm;
		public milador.DataAccess db;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			int i=0;

			db=new DataAccess();
			pm=new PublicMethod();

			s_title=pm.ChangeTitle("新加入网站");


			db=new DataAccess();

			int page=1;
			// A missing or empty page parameter, or a value of 0, selects page 1; any other value
			// is passed straight to Convert.ToInt32.
			if (Request["page"]==""||Request["page"]==null)
				page=1;
			else
			{
				page=System.Convert.ToInt32(Request["page"]);
				if (page==0)
					page=1;
			}


			//和数据关联
			i=db.SearchValue("select * from t_webinfo where datediff(day,d_regdate,getdate())=0 and i_private=1");
			// The same query is counted first, so DsPage receives the total i along with the page
			// number and a page size of 25; the first table of the returned set becomes the
			// repeater's data.
			Rp.DataSource=db.DsPage("select * from t_webinfo where datediff(day,d_regdate,getdate())=0 and i_private=1",page,25,i).Tables[0];
			Rp.DataBind();
		}


		/// <summary>
		/// Maps category codes 1 to 15 to their names; any other code matches no case and returns
		/// the empty string.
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

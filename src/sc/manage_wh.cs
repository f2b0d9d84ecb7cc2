/*
 * Groups the session user number's visits by the wh column, binds the first 50 groups to Rpt, and
 * supplies two helpers for the rows. getwh shows "X" as a fixed label. getbb renders a group's
 * share of all visits as a percentage bar, using the db created in Page_Load.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace sc
{
	/// <summary>
	/// manage_wh 的摘要描述。
	/// </summary>
	public class manage_wh : System.Web.UI.Page
	{
		public milador.DataAccess db;
		protected System.Web.UI.WebControls.Repeater Rpt;
		public string s_title;

		public milador.PublicMethod pm;
		private void Page_Load(object sender, System.EventArgs e)
		{
			//判断管理员是否登陆
			pm=new milador.PublicMethod();
			pm.checklogin("s_account");
			s_title=pm.ChangeTitle("分辩率统计");
			int icount=0;
			db=new milador.DataAccess();
			icount=db.SearchValue("select wh from t_visitinfo where s_usernumber='"+Session["s_usernumber"]+"' group by wh");
			// Always page 1 with 50 rows, so groups past the fiftieth are never shown.
			Rpt.DataSource=db.DsPage("select wh,count(*) as num1 from t_visitinfo where s_usernumber='"+Session["s_usernumber"]+"' group by wh",1,50,icount).Tables[0];
			Rpt.DataBind();
		}
		public string getwh(string svalue)
		{
			if(svalue=="X")
				return "未知分辩率";
			else
				return svalue;
		}

		public string getbb(string svalue)
		{
			// Counts every visit of this user number; if it is 0, the division yields NaN or
			// infinity and Convert.ToInt32 throws.
			int icount=db.SearchValue("select * from t_visitinfo where s_usernumber='"+Session["s_usernumber"]+"'");
			int kcount=db.SearchValue("select * from t_visitinfo where wh='"+(svalue+"").Replace("'","''")+"' and s_usernumber='"+Session["s_usernumber"]+"'");
			int width=0;
			// Example: 7 of 20 visits gives 7*0.1 = 0.7, /20 = 0.035, *1000 = 35, so the bar is
			// 35%.
			width=Convert.ToInt32(kcount*0.1/icount*1000);
					
			return "<table cellpadding=0 cellspacing=0 height=20 align=left border=0 width=80%><tr height=20><td background='images/line.gif' width='"+width+"%'></td><td class=font12text>"+width+"%</td></tr></table>";	
		}


		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 此呼叫是 ASP.NET Web Form 設計工具所為必要動作。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}

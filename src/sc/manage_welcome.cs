/*
 * Shows, for one day, how many visits each s_curl got under the session's user number, 20 groups
 * per page. Page_Load takes the day from "d" or falls back to today, counts the groups for paging,
 * and binds Rpt through db.DsPage. getweek writes links for today and the six days before it, each
 * passing its date back as "d". getbb turns one s_curl's count into a percentage bar. It reads
 * s_date and db, which only Page_Load sets.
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
	/// manage_welcome 的摘要描述。
	/// </summary>
	public class manage_welcome : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Repeater Rpt;
		public milador.DataAccess db;
		public string s_date;
		public string s_title;

		public milador.PublicMethod pm;

		private void Page_Load(object sender, System.EventArgs e)
		{
			//判断管理员是否登陆
			pm=new milador.PublicMethod();
			pm.checklogin("s_account");
			s_title=pm.ChangeTitle("页面受欢迎度统计");

			// A missing or empty "page" and a value of 0 both become 1; negative numbers pass
			// through, and non-numeric text makes Convert.ToInt32 throw.
			int page=1;
			int icount=0;
			if(Request["page"]==null || Request["page"]=="")
				page=1;
			else
			{
				page=Convert.ToInt32(Request["page"]);
				if(page==0)
					page=1;
			}
			db=new milador.DataAccess();
			if(Request["d"]!="" &&Request["d"]!=null)//表示传来一个日期值
			{
				s_date=Request["d"];
				// With group by, the count is the number of distinct s_curl values that day,
				// passed to DsPage as the total for paging.
				icount=db.SearchValue("select s_curl from t_visitinfo where datediff(day,d_fvisit,'"+s_date.Replace("'","''")+"')=0 and s_usernumber='"+Session["s_usernumber"]+"' group by s_curl");
				Rpt.DataSource=db.DsPage("select s_curl,count(s_curl) as num from t_visitinfo where datediff(day,d_fvisit,'"+s_date.Replace("'","''")+"')=0 and s_usernumber='"+Session["s_usernumber"]+"' group by s_curl",page,20,icount).Tables[0];
				// Only the dated branch sets m_action and m_param, carrying "&d=" plus the date;
				// the today branch leaves them as DataAccess sets them.
				db.m_action="np";
				db.m_param="&d="+s_date;
			}
			else//只显示当天的统计
			{
				// Stored so getbb queries the same day.
				s_date=DateTime.Now.Date.ToShortDateString();
				icount=db.SearchValue("select s_curl from t_visitinfo where datediff(day,d_fvisit,getdate())=0 and s_usernumber='"+Session["s_usernumber"]+"' group by s_curl");
				Rpt.DataSource=db.DsPage("select s_curl,count(s_curl) as num from t_visitinfo where datediff(day,d_fvisit,getdate())=0 and s_usernumber='"+Session["s_usernumber"]+"' group by s_curl",page,20,icount).Tables[0];
			}
			
			Rpt.DataBind();
		}
		public void getweek()
		{
			int a=0;
			DateTime dt;
			dt=new DateTime();
			TimeSpan sp=new TimeSpan(1,0,0,0);
			dt=DateTime.Now;
			// Seven links, newest first, each one day earlier than the last.
			for(a=0;a<=6;a++)
			{
				Response.Write("<a href='?d="+dt.ToShortDateString()+"'>"+dt.Month+"月"+dt.Day+"日</a>&nbsp;&nbsp;");
				dt=dt.Subtract(sp);
			}

		}

		//得到百分比条的方法
		public string getbb(string s_url)
			
		{
			int icount=0;
			int kcount=0;//符合条件的总数
			int width=0;
			// Total visits that day. When this is 0, kcount/icount gives NaN or infinity and
			// Convert.ToInt32 throws.
			icount=db.SearchValue("select s_curl from t_visitinfo where datediff(day,d_fvisit,'"+(s_date+"").Replace("'","''")+"')=0 and s_usernumber='"+Session["s_usernumber"]+"'");
			kcount=Convert.ToInt32(db.ExecuteSqlReturnOne("select s_curl,count(s_curl) as num from t_visitinfo where datediff(day,d_fvisit,'"+(s_date+"").Replace("'","''")+"')=0 and s_curl='"+(s_url+"").Replace("'","''")+"' and s_usernumber='"+Session["s_usernumber"]+"' group by s_curl","num"));
			double temp=0.1;
			// Example: kcount 3 and icount 12 give 0.1*3/12 = 0.025, times 1000 = 25, so the bar
			// is 25%.
			temp=temp*kcount/icount;
			temp=temp*1000;
			width=Convert.ToInt32(temp);
			return "<table cellpadding=0 cellspacing=0 height=20 align=left border=0 width=80%><tr　height=20><td background='images/line.gif' width='"+width+"%'></td><td class=font12text>"+width+"%</td></tr></table>";	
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

/*
 * Compares, for the logged-in member, keyword figures from t_origin between two chosen days.
 * Page_Load checks the login and fills the day boxes, and the button binds every keyword recorded
 * on either day to the repeater. Here the figures are sums of i_num per keyword and day rather
 * than counts of records; getvisitnum returns one day's sum and getbb the change from d1 to d2.
 */
namespace sc 
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Web.UI;
	using milador;
	/// <summary>
	/// manage_dp_keyword 的摘要说明。
	/// </summary>
	public class manage_dp_keyword : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox d1;
		protected System.Web.UI.WebControls.TextBox d2;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Repeater Rpt;
		public DataAccess db;
		public string s_title;
		public PublicMethod pm;

		private void Page_Load(object sender, System.EventArgs e)
		{
			pm= new PublicMethod();		
			db=new DataAccess();
			pm.checklogin("s_account");
		    s_title=pm.ChangeTitle("关键词统计对比");
			// Defaults, yesterday in d1 and today in d2, are set only on the first request so a
			// postback keeps typed days.
			if(!this.IsPostBack)
			{
				DateTime dt=new DateTime();
				dt=System.DateTime.Now.Date;
				d2.Text=dt.Date.ToShortDateString();
				d1.Text=dt.Date.AddDays(-1).ToShortDateString();
			}
		}

		#region Web 窗体设计器生成的代码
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Doubles single quotes for a SQL string literal; null gives an empty string.
		/// </summary>
		private static string sqltext(string s)
		{
			return s==null?"":s.Replace("'","''");
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			int rpttonum=0;
			if((d1.Text!="")&&(d2.Text!=""))
			{
				// Matches d_date on either calendar day and groups by s_keyword, so each keyword
				// appears once.
				rpttonum=db.SearchValue("select s_keyword from t_origin where s_usernumber='"+Session["s_usernumber"]+"' and (DateDiff(day,'"+sqltext(d1.Text)+"',d_date)=0 or DateDiff(day,'"+sqltext(d2.Text)+"',d_date)=0) group by s_keyword");
				Rpt.DataSource=db.DsPage("select s_keyword from t_origin where s_usernumber='"+Session["s_usernumber"]+"' and (DateDiff(day,'"+sqltext(d1.Text)+"',d_date)=0 or DateDiff(day,'"+sqltext(d2.Text)+"',d_date)=0) group by s_keyword",1,10000,rpttonum).Tables[0];
				Rpt.DataBind();
			}
		}
		protected string getvisitnum(string sf,int inth)
		{
			// An inth of 1 sums i_num on d1, anything else on d2; an empty result is shown as "0".
			if(inth==1)
			{
				string ustring=db.ExecuteSqlReturnOne("select sum(i_num) as num from t_origin where s_usernumber='"+Session["s_usernumber"]+"' and s_keyword='"+sqltext(sf)+"' and DateDiff(day,'"+sqltext(d1.Text)+"',d_date)=0","num");
				if(ustring!="")
					return ustring;
				else
					return "0";
			}
			else
			{
				string ustring=db.ExecuteSqlReturnOne("select sum(i_num) as num from t_origin where s_usernumber='"+Session["s_usernumber"]+"' and s_keyword='"+sqltext(sf)+"' and DateDiff(day,'"+sqltext(d2.Text)+"',d_date)=0","num");
				if(ustring!="")
					return ustring;
				else
					return "0";
			}		
		}
		protected string getbb(string sf)
		{
			string ustring="";
			int bnum=0;
			int newnum=0;
			int outnum=0;
			ustring=db.ExecuteSqlReturnOne("select sum(i_num) as num from t_origin where s_usernumber='"+Session["s_usernumber"]+"' and s_keyword='"+sqltext(sf)+"' and DateDiff(day,'"+sqltext(d1.Text)+"',d_date)=0","num");
			if(ustring!="")
				bnum=Convert.ToInt32(ustring);
			else
				bnum=0;
			ustring=db.ExecuteSqlReturnOne("select sum(i_num) as num from t_origin where s_usernumber='"+Session["s_usernumber"]+"' and s_keyword='"+sqltext(sf)+"' and DateDiff(day,'"+sqltext(d2.Text)+"',d_date)=0","num");
			if(ustring!="")
				newnum=Convert.ToInt32(ustring);
			else
				newnum=0;
			// For example a d1 sum of 10 and a d2 sum of 7 give -3, shown as a red ↓3; a rise
			// shows green and equal sums a dash.
			outnum=newnum-bnum;
			
			if(outnum>0)
				return "<font color=green>↑"+outnum.ToString()+"</font>";
			else if(outnum==0)
				return "-";
			else
				return "<font color=red>↓"+(-1*outnum).ToString()+"</font>";
			
		}
	}
}

/*
 * Compares, for the logged-in member, how many visit records arrive from each referring URL on two
 * chosen days. Page_Load checks the login and fills the day boxes, and the button binds every
 * distinct s_furl seen on either day to the repeater. getvisitnum counts one URL's records on one
 * day and getbb shows the change between the days, both reading d1 and d2 as posted; geturlname
 * turns a stored referrer into display text.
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
	/// manage_dp_come 的摘要说明。
	/// </summary>
	public class manage_dp_come : System.Web.UI.Page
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
		    s_title=pm.ChangeTitle("来路统计对比分析");
			// Only the first request gets the defaults, yesterday in d1 and today in d2, so a
			// postback keeps the member's days.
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
		/// Doubles single quotes for use inside a SQL string literal; null gives an empty string.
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
				// Grouping by s_furl lists each referrer once even if it occurs on both days;
				// DateDiff(day, ...)=0 matches the whole calendar day.
				rpttonum=db.SearchValue("select s_furl from t_visitinfo where s_usernumber='"+Session["s_usernumber"]+"' and (DateDiff(day,'"+sqltext(d1.Text)+"',d_lvisit)=0 or DateDiff(day,'"+sqltext(d2.Text)+"',d_lvisit)=0) group by s_furl");
				Rpt.DataSource=db.DsPage("select s_furl from t_visitinfo where s_usernumber='"+Session["s_usernumber"]+"' and (DateDiff(day,'"+sqltext(d1.Text)+"',d_lvisit)=0 or DateDiff(day,'"+sqltext(d2.Text)+"',d_lvisit)=0) group by s_furl",1,10000,rpttonum).Tables[0];
				Rpt.DataBind();
			}
		}
		protected string getvisitnum(string sf,int inth)
		{
			// An inth of 1 counts on d1, anything else on d2; count(*) counts records, and an
			// empty result becomes "0".
			if(inth==1)
			{
			string ustring=db.ExecuteSqlReturnOne("select count(*) as num from t_visitinfo where s_usernumber='"+Session["s_usernumber"]+"' and s_furl='"+sqltext(sf)+"' and DateDiff(day,'"+sqltext(d1.Text)+"',d_lvisit)=0","num");
			if(ustring!="")
				return ustring;
			else
				return "0";
			}
			else
			{
				string ustring=db.ExecuteSqlReturnOne("select count(*) as num from t_visitinfo where s_usernumber='"+Session["s_usernumber"]+"' and s_furl='"+sqltext(sf)+"' and DateDiff(day,'"+sqltext(d2.Text)+"',d_lvisit)=0","num");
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
				// bnum holds the d1 count and newnum the d2 count, each 0 when the result is
				// empty.
				ustring=db.ExecuteSqlReturnOne("select count(*) as num from t_visitinfo where s_usernumber='"+Session["s_usernumber"]+"' and s_furl='"+sqltext(sf)+"' and DateDiff(day,'"+sqltext(d1.Text)+"',d_lvisit)=0","num");
			if(ustring!="")
				bnum=Convert.ToInt32(ustring);
			else
				bnum=0;
			ustring=db.ExecuteSqlReturnOne("select count(*) as num from t_visitinfo where s_usernumber='"+Session["s_usernumber"]+"' and s_furl='"+sqltext(sf)+"' and DateDiff(day,'"+sqltext(d2.Text)+"',d_lvisit)=0","num");
			if(ustring!="")
				newnum=Convert.ToInt32(ustring);
			else
				newnum=0;
			// For example 4 records on d1 and 1 on d2 give -3, shown as a red ↓3; a rise shows
			// green and no change a dash.
			outnum=newnum-bnum;
			
			if(outnum>0)
				return "<font color=green>↑"+outnum.ToString()+"</font>";
			else if(outnum==0)
				return "-";
			else
				return "<font color=red>↓"+(-1*outnum).ToString()+"</font>";
		}
		protected string geturlname(string sf)
		{
			// A stored referrer of "1" is displayed as the label for a typed address or bookmark;
			// any other value is shown as is.
			if(sf=="1")
				return "直接输入网址或书签";
			else
				return sf;
		}
	}
}

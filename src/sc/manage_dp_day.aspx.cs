/*
 * Lists each calendar day in a chosen range on which the logged-in member has visit records, with
 * figures for that day. The button groups records by the yyyy-mm-dd form of d_lvisit and binds
 * those day strings to the repeater. Each helper takes such a string, splits it into year, month
 * and day and queries one figure: the sum of i_visitnum, the sum of i_gonum, the number of
 * records, or the first sum divided by the second. Unlike the other comparison pages no default
 * days are set, so both boxes must be filled before anything is bound.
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
	/// manage_dp_day 的摘要说明。
	/// </summary>
	public class manage_dp_day : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox d1;
		protected System.Web.UI.WebControls.TextBox d2;
		protected System.Web.UI.WebControls.Repeater Rpt;
		public DataAccess db;
		public string s_title;
		public PublicMethod pm;

		private void Page_Load(object sender, System.EventArgs e)
		{
			pm= new PublicMethod();		
			db=new DataAccess();
			pm.checklogin("s_account");
		    s_title=pm.ChangeTitle("每日数据对比分析");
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

		private static string sqltext(string s)
		{
			return s==null?"":s.Replace("'","''");
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			int rpttonum=0;
			if((d1.Text!="")&&(d2.Text!=""))
			{
				// Style 120 turns d_lvisit into yyyy-mm-dd, so each group is one calendar day,
				// sorted oldest first. The end day counts whole, up to its midnight.
				rpttonum=db.SearchValue("select CONVERT(varchar(10), d_lvisit, 120) as dt from t_visitinfo where s_usernumber='"+Session["s_usernumber"]+"' and  d_lvisit>='"+sqltext(d1.Text)+"' and datediff(day,d_lvisit,'"+sqltext(d2.Text)+"')>=0 group by CONVERT(varchar(10), d_lvisit, 120) order by CONVERT(varchar(10), d_lvisit, 120)");
				Rpt.DataSource=db.DsPage("select CONVERT(varchar(10), d_lvisit, 120) as dt from t_visitinfo where s_usernumber='"+Session["s_usernumber"]+"' and  d_lvisit>='"+sqltext(d1.Text)+"' and datediff(day,d_lvisit,'"+sqltext(d2.Text)+"')>=0 group by CONVERT(varchar(10), d_lvisit, 120) order by CONVERT(varchar(10), d_lvisit, 120)",1,10000,rpttonum).Tables[0];
				Rpt.DataBind();
			}
		}
		protected string getvistnum(string dt)
		{
			// dt must have the yyyy-mm-dd shape the grouping produces: "2005-03-07" gives year
			// 2005, month 03 and day 07, which go into the SQL as bare numbers, so 03 reads as 3.
			string year=dt.Substring(0,4);
			string month=dt.Substring(5,2);
			string day=dt.Substring(8,2);
			// Sums i_visitnum over all of that day's records; an empty result is shown as "0".
			string ustring=db.ExecuteSqlReturnOne("select sum(i_visitnum) as allcount from t_visitinfo where s_usernumber='"+Session["s_usernumber"]+"' and DatePart(Year,d_lvisit)="+year+" and DatePart(Month,d_lvisit)="+month+" and DatePart(Day,d_lvisit)="+day,"allcount");
			if(ustring!="")
				return ustring;
			else
				return "0";
		}
		protected string getvist(string dt)
		{
			string year=dt.Substring(0,4);
			string month=dt.Substring(5,2);
			string day=dt.Substring(8,2);
			// Same day match as getvistnum, but summing i_gonum.
			string ustring=db.ExecuteSqlReturnOne("select sum(i_gonum) as allcount from t_visitinfo where s_usernumber='"+Session["s_usernumber"]+"' and DatePart(Year,d_lvisit)="+year+" and DatePart(Month,d_lvisit)="+month+" and DatePart(Day,d_lvisit)="+day,"allcount");
			if(ustring!="")
				return ustring;
			else
				return "0";
		}
		protected string getipnum(string dt)
		{
			string year=dt.Substring(0,4);
			string month=dt.Substring(5,2);
			string day=dt.Substring(8,2);
			// Counts that day's records instead of summing a column.
			string ustring=db.ExecuteSqlReturnOne("select count(*) as allcount from t_visitinfo where s_usernumber='"+Session["s_usernumber"]+"' and DatePart(Year,d_lvisit)="+year+" and DatePart(Month,d_lvisit)="+month+" and DatePart(Day,d_lvisit)="+day,"allcount");
			if(ustring!="")
				return ustring;
			else
				return "0";
		}
		protected string getclick(string dt)
		{
			string sx="";
			string sy="";
			int inx=0;
			int iny=0;
			string year=dt.Substring(0,4);
			string month=dt.Substring(5,2);
			string day=dt.Substring(8,2);
			// inx is the day's i_visitnum total and iny its i_gonum total, each 0 when the result
			// is empty.
			sx=db.ExecuteSqlReturnOne("select sum(i_visitnum) as allcount from t_visitinfo where s_usernumber='"+Session["s_usernumber"]+"' and DatePart(Year,d_lvisit)="+year+" and DatePart(Month,d_lvisit)="+month+" and DatePart(Day,d_lvisit)="+day,"allcount");
			if(sx!="")
				inx=Convert.ToInt32(sx);
			else
				inx=0;
			sy=db.ExecuteSqlReturnOne("select sum(i_gonum) as allcount from t_visitinfo where s_usernumber='"+Session["s_usernumber"]+"' and DatePart(Year,d_lvisit)="+year+" and DatePart(Month,d_lvisit)="+month+" and DatePart(Day,d_lvisit)="+day,"allcount");
			if(sy!="")
				iny=Convert.ToInt32(sy);
			else
				iny=0;
			// A zero i_gonum total returns "0" instead of dividing; otherwise integer division
			// drops the fraction, so totals of 25 and 10 give "2".
			if(iny==0)
				return "0";
			else
				return Convert.ToString(inx/iny);
		}
	}
}

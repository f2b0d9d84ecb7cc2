/*
 * Compares, for the logged-in member, how many visit records fall in each city on two chosen days.
 * Page_Load checks the login, builds the data access object and fills the day boxes, and the
 * button lists every city with records on either day into the repeater. getvisitnum and getbb take
 * a city name, turn it into its address ids and count records on d1, d2 or both, reading the boxes
 * as they were posted.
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
	/// manage_dp_area 的摘要说明。
	/// </summary>
	public class manage_dp_area : System.Web.UI.Page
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
		    s_title=pm.ChangeTitle("地址位置对比");
			// Defaults are set only on the first request, yesterday in d1 and today in d2, so a
			// postback keeps the days the member typed.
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
		/// Doubles each single quote so the value stays inside its SQL string literal, e.g. O'Neil
		/// becomes O''Neil; null becomes an empty string.
		/// </summary>
		private static string sqltext(string s)
		{
			return s==null?"":s.Replace("'","''");
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			int rpttonum=0;
			// If either box is empty nothing is queried and the repeater keeps what it showed
			// before.
			if((d1.Text!="")&&(d2.Text!=""))
			{
				// DateDiff(day, box, d_lvisit)=0 matches any time on that box's calendar day, and
				// grouping by city gives each city once even when it has records on both days. The
				// same query runs through SearchValue first, and its result is handed to DsPage as
				// the last argument.
				rpttonum=db.SearchValue("select city from t_visitinfo,t_address where t_address.id=t_visitinfo.i_dx and s_usernumber='"+Session["s_usernumber"]+"' and (DateDiff(day,'"+sqltext(d1.Text)+"',d_lvisit)=0 or DateDiff(day,'"+sqltext(d2.Text)+"',d_lvisit)=0) group by city");
				Rpt.DataSource=db.DsPage("select city from t_visitinfo,t_address where t_address.id=t_visitinfo.i_dx and s_usernumber='"+Session["s_usernumber"]+"' and (DateDiff(day,'"+sqltext(d1.Text)+"',d_lvisit)=0 or DateDiff(day,'"+sqltext(d2.Text)+"',d_lvisit)=0) group by city",1,10000,rpttonum).Tables[0];
				Rpt.DataBind();
			}
		}
		protected string geturlname(string sf)
		{
			return sf;
		}
		protected string getvisitnum(string sf,int inth)
		{
			//先取得所属的id
			//查出访问一数
			string sql;
			int i_usenum=0;
			// This query text itself becomes the IN list below, so every address id with this city
			// name is counted; if SearchValue returns zero or less, the list becomes the literal
			// 0.
			sql="select id from t_address where city='"+sqltext(sf)+"'";
			i_usenum=db.SearchValue(sql);
			if(i_usenum<=0) sql="0";
			string ustring="";
			// An inth of 1 counts on the d1 day; any other value counts on d2.
			if(inth==1)
			{
				ustring=db.ExecuteSqlReturnOne("select count(*) as num from t_visitinfo where s_usernumber='"+Session["s_usernumber"]+"' and i_dx in ("+sql+") and DateDiff(day,'"+sqltext(d1.Text)+"',d_lvisit)=0","num");
				// An empty result is shown as "0".
				if(ustring!="")
					return ustring;
				else
					return "0";
			}
			else
			{
				ustring=db.ExecuteSqlReturnOne("select count(*) as num from t_visitinfo where s_usernumber='"+Session["s_usernumber"]+"' and i_dx in ("+sql+") and DateDiff(day,'"+sqltext(d2.Text)+"',d_lvisit)=0","num");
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
			//先取得所属的id
			//查出访问一数
			//查出对应地区的ID
			string sql="select id from t_address where city='"+sqltext(sf)+"'";
			outnum=db.SearchValue(sql);
			if(outnum<=0) sql="0";
			
			ustring=db.ExecuteSqlReturnOne("select count(*) as num from t_visitinfo where s_usernumber='"+Session["s_usernumber"]+"' and i_dx in ("+sql+") and DateDiff(day,'"+sqltext(d1.Text)+"',d_lvisit)=0","num");
			if(ustring!="")
				bnum=Convert.ToInt32(ustring);
			else
				bnum=0;
			ustring=db.ExecuteSqlReturnOne("select count(*) as num from t_visitinfo where s_usernumber='"+Session["s_usernumber"]+"' and i_dx in ("+sql+") and DateDiff(day,'"+sqltext(d2.Text)+"',d_lvisit)=0","num");
			if(ustring!="")
				newnum=Convert.ToInt32(ustring);
			else
				newnum=0;
			// The change runs from d1 to d2: 3 records on d1 and 5 on d2 give a green ↑2, 5 and 3
			// give a red ↓2, and equal counts give a dash.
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

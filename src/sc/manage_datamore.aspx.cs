/*
 * A code-behind page that lists one user's t_visitinfo rows for a chosen day and hour range.
 * Page_Load reads the day and the two hours from the request into the select fields. The option
 * writers use those fields to mark the chosen entries again. Only on postback does Page_Load query
 * and bind the repeater.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using milador;

namespace sc
{
	public class manage_datamore : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Repeater Rpt;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		public milador.DataAccess db;
		public string s_title;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.DropDownList DropDownList2;
		protected System.Web.UI.WebControls.DropDownList DropDownList3;
		public milador.PublicMethod pm;
		/// <summary>
		/// Set in Page_Load before any option writer reads them; they come from the raw request, so
		/// they can be null.
		/// </summary>
		string select1,select2,select3;
	
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			pm=new milador.PublicMethod();
			pm.checklogin("s_account");
			s_title=pm.ChangeTitle("历史详细数据查询");
			
			db=new DataAccess();
			select1=Request["select1"];
			select2=Request["select2"];
			select3=Request["select3"];
			if(IsPostBack)
			{
				string sqlCount;
				int recordCount;
				int hourFrom,hourTo;
				DateTime day;
				// If any value fails to parse, the page returns with the repeater left unbound.
				if(!DateTime.TryParse(select1,out day) || !int.TryParse(select2,out hourFrom) || !int.TryParse(select3,out hourTo))
					return;
				// Doubling apostrophes keeps the user number inside its quoted SQL literal.
				string usernumber=Convert.ToString(Session["s_usernumber"]).Replace("'","''");
				// datediff(day,...)=0 keeps rows from the chosen calendar day. BETWEEN includes
				// both ends, so hours 8 to 10 cover 08:00 through 10:59. If the start hour is
				// larger than the end hour, no rows match.
				sqlCount="select * from t_visitinfo where s_usernumber='"+usernumber+"' and datediff(day,d_lvisit,'"+day.ToString("yyyy-MM-dd")+"')=0 and (DatePart(Hh,d_lvisit) between "+hourFrom+" and "+hourTo+")";
				recordCount=0;
				recordCount=db.SearchValue(sqlCount);
				Rpt.DataSource=db.DsPage(sqlCount,1,recordCount,recordCount).Tables[0];
				Rpt.DataBind();
			}
		}
		public void getkk()
		{
			int i=0;
			DateTime dt;
			dt=new DateTime();
			TimeSpan tstep=new TimeSpan(1,0,0,0);
			dt=System.DateTime.Now;
			for(i=0;i<=6;i++)
			{
				// Month and day are not zero-padded here, so an entry is selected only if select1
				// uses the same unpadded form.
				if(select1==dt.Year+"-"+dt.Month+"-"+dt.Day)
						{
					Response.Write("<option value='"+dt.Year+"-"+dt.Month+"-"+dt.Day+"' selected>"+dt.Year+"-"+dt.Month+"-"+dt.Day+"</option>");
						}
				else
				{
					Response.Write("<option value='"+dt.Year+"-"+dt.Month+"-"+dt.Day+"'>"+dt.Year+"-"+dt.Month+"-"+dt.Day+"</option>");
				}
				dt=dt.Subtract(tstep);
			}
		}
		
		public void getdb1()
		{
			int i=0;
			for(i=0;i<=23;i++)
			{
				// Values stay unpadded to match select2, while labels are padded, so hour 7 shows
				// as 07点.
				if(i<=9)
				{
					if(i.ToString()==select2)
					{
					Response.Write("<option value='"+i.ToString()+"' selected>0"+i.ToString()+"点</option>");
					}
					else
					{
					Response.Write("<option value='"+i.ToString()+"'>0"+i.ToString()+"点</option>");
					}
				}
				else
				{
					if(i.ToString()==select2)
					{
					Response.Write("<option value='"+i.ToString()+"' selected>"+i.ToString()+"点</option>");
					}
					else
					{
					Response.Write("<option value='"+i.ToString()+"'>"+i.ToString()+"点</option>");
					}
				}
			}
		}
		public void getdb2()
		{
			int i=0;
			for(i=0;i<=23;i++)
			{
				if(i<=9)
				{
					// Same as getdb1, but compared against select3 for the end hour.
					if(i.ToString()==select3)
					{
					Response.Write("<option value='"+i.ToString()+"' selected>0"+i.ToString()+"点</option>");
					}
					else
					{
					Response.Write("<option value='"+i.ToString()+"'>0"+i.ToString()+"点</option>");
					}
				}
				else
				{
					if(i.ToString()==select3)
					{
					Response.Write("<option value='"+i.ToString()+"' selected>"+i.ToString()+"点</option>");
					}
					else
					{
					Response.Write("<option value='"+i.ToString()+"'>"+i.ToString()+"点</option>");
					}
				}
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

		private void Button1_Click(object sender, System.EventArgs e)
		{
		}
	}
}

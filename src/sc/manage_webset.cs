/*
 * Edits, or creates, the t_webinfo row of the logged-in account. On a first (non-postback) load,
 * Page_Load looks the row up by the session account and the "sn" query value. If the row exists,
 * Page_Load fills the form and stores sn in Session["s_usernumber"]. Otherwise it switches the
 * captions to the add wording and builds a new user number from the account and the current time.
 * Button1_Click reads Session["s_usernumber"] to choose between update and insert, so a first load
 * must have set that key before the button posts back.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace sc
{
	/// <summary>
	/// manage_webset 的摘要描述。
	/// </summary>
	public class manage_webset : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox TextBox4;
		protected System.Web.UI.WebControls.TextBox TextBox5;
		protected System.Web.UI.WebControls.TextBox TextBox6;
		protected System.Web.UI.WebControls.TextBox TextBox7;
		protected System.Web.UI.WebControls.DropDownList DropDownList3;
		

		protected System.Web.UI.WebControls.TextBox weburl;
		protected System.Web.UI.WebControls.TextBox webname;
		protected System.Web.UI.WebControls.DropDownList webclass;
		protected System.Web.UI.WebControls.DropDownList priv;
		protected System.Web.UI.WebControls.TextBox webtext;
		protected System.Web.UI.WebControls.DropDownList addsort;
		protected System.Web.UI.WebControls.TextBox weblinkman;
		protected System.Web.UI.WebControls.TextBox address;
		protected System.Web.UI.WebControls.TextBox postnum;
		protected System.Web.UI.WebControls.TextBox tel;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label Label1;
		/// <summary>
		/// Title returned by pm.ChangeTitle; it is refilled on every request, postbacks included.
		/// </summary>
		public string s_title;

	

		private void Page_Load(object sender, System.EventArgs e)
		{
			string sn=Request["sn"];
			//判断管理员是否登陆
			milador.PublicMethod pm=new milador.PublicMethod();
			// Runs before anything reads Session["s_account"], which the lookup query below
			// depends on.
			pm.checklogin("s_account");
			s_title=pm.ChangeTitle("修改网站信息");
			// The browser runs checkset() first, and a false result cancels the postback.
			Button1.Attributes.Add("onclick","return checkset()");
			int icount=0;
			// (sn+"") turns a missing "sn" into an empty string so Replace cannot throw; doubling
			// quotes keeps a quote in sn inside the literal.
			string sql="select * from t_webinfo where s_account='"+Session["s_account"]+"' and s_usernumber='"+(sn+"").Replace("'","''")+"'";
			milador.DataAccess db=new milador.DataAccess();
			
			int i=0;
			DateTime datetime=new DateTime();
			datetime=DateTime.Now;
			if(!IsPostBack)
			{
				// Only on the first request, so a postback keeps the values the user typed instead
				// of reloading them from the database.
				icount=db.SearchValue(sql);
				if(icount>=1)
				{			
				// Each field re-runs the same query and asks ExecuteSqlReturnOne for one column by
				// name.
				weburl.Text=db.ExecuteSqlReturnOne(sql,"s_weburl");
				webname.Text=db.ExecuteSqlReturnOne(sql,"s_webname");
				webtext.Text=db.ExecuteSqlReturnOne(sql,"s_webtext");
				webclass.SelectedValue=db.ExecuteSqlReturnOne(sql,"i_webclass");
				priv.SelectedValue=db.ExecuteSqlReturnOne(sql,"i_private");
				addsort.SelectedValue=db.ExecuteSqlReturnOne(sql,"s_addsort");
				weblinkman.Text=db.ExecuteSqlReturnOne(sql,"s_weblinkman");
				address.Text=db.ExecuteSqlReturnOne(sql,"s_address");
				postnum.Text=db.ExecuteSqlReturnOne(sql,"s_postnum");
				tel.Text=db.ExecuteSqlReturnOne(sql,"s_tel");
					// Records which row Button1_Click will later update.
					Session["s_usernumber"]=sn;
					
				}
				else//如果icount等于0成立 说明这是新注册用户
				{
					Button1.Text="添加我的网站流量统计";
					Label1.Text="添加我的网站流量统计";
					//使用当前时间 作为该用户统计的唯一ID
					int year=datetime.Year;
					int month=datetime.Month;
					int day=datetime.Day;
					int hour=datetime.Hour;
					int minute=datetime.Minute;
					int second=datetime.Second;
					// Parts are joined without padding, so month 1 with day 12 and month 11 with
					// day 2 give the same digits; the loop below settles any resulting clash.
					string date=year+""+month+""+day+""+hour+""+minute+""+second;
					// Substring(1,1) takes the account's second character and throws for a
					// one-character account.
					Session["s_usernumber"]=Session["s_account"].ToString().Substring( 1,1) +date;
					// While the number is taken, append i starting from 0: prefix+date+"0", then
					// prefix+date+"1", and so on until no row matches.
					while(db.SearchValue("select s_usernumber from t_webinfo where s_usernumber='"+Session["s_usernumber"].ToString()+"'")>=1)
					{
						Session["s_usernumber"]=Session["s_account"].ToString().Substring( 1,1) +date+i;
						i++;
					}
				}
			}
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Writes the cleaned text back into each TextBox, so the SQL below and any redisplay both
		/// use the ReplaceToSafeString result. Convert.ToInt32 throws if a list's selected value is
		/// not numeric.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			milador.PublicMethod pm=new milador.PublicMethod();
			milador.DataAccess db=new milador.DataAccess();
			string sql="";
			weburl.Text=pm.ReplaceToSafeString(weburl.Text);
			webname.Text=pm.ReplaceToSafeString(webname.Text);
			webtext.Text=pm.ReplaceToSafeString(webtext.Text);
			weblinkman.Text=pm.ReplaceToSafeString(weblinkman.Text);
			address.Text=pm.ReplaceToSafeString(address.Text);
			postnum.Text=pm.ReplaceToSafeString(postnum.Text);
			tel.Text=pm.ReplaceToSafeString(tel.Text);
			int i_webclass=Convert.ToInt32(webclass.SelectedValue);
			int i_private=Convert.ToInt32(priv.SelectedValue);
			int i_addsort=Convert.ToInt32(addsort.SelectedValue);
			
			//检查 数据是否存在
			int icount=db.SearchValue("select * from t_webinfo where s_usernumber='"+Session["s_usernumber"]+"'");
			// The choice depends only on s_usernumber, not on the account.
			if(icount>=1)
			{
				//执行 信息更新
								
				sql="update t_webinfo set s_weburl='"+weburl.Text+"',s_webname='"+webname.Text+"',s_webtext='"+webtext.Text+"',i_webclass="+i_webclass+",i_private="+i_private+",s_addsort="+i_addsort+",s_weblinkman='"+weblinkman.Text+"',s_address='"+address.Text+"',s_postnum='"+postnum.Text+"',s_tel='"+tel.Text+"' where s_usernumber='"+Session["s_usernumber"]+"'";
				
				
				
			}
			else
			{
				//执行 信息添加
				sql="insert into t_webinfo (s_weburl,s_webname,s_webtext,i_webclass,i_private,s_addsort,s_weblinkman,s_address,s_postnum,s_tel,s_account,s_usernumber,d_regdate,i_use) values ('"+weburl.Text+"','"+webname.Text+"','"+webtext.Text+"',"+i_webclass+",'"+i_private+"',"+i_addsort+",'"+weblinkman.Text+"','"+address.Text+"','"+postnum.Text+"','"+tel.Text+"','"+Session["s_account"]+"','"+Session["s_usernumber"]+"','"+DateTime.Now.ToString()+"',1)";
			}
			// A new row gets the session account, the session user number, the current time as
			// d_regdate, and i_use=1.
			db.ExecuteSql(sql);
			if(icount>=1)
				Response.Write("<script>alert('更新信息完成!');location.href='manage_control.aspx'</script>");
			else
				Response.Write("<script>alert('开通完成!');location.href='manage_control.aspx'</script>");           
			// Stops page rendering, so only the alert-and-redirect script reaches the browser.
			Response.End();
		}
	}
}

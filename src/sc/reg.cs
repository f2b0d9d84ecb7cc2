/*
 * Registers a new account. Button1_Click cleans the inputs and rejects an account name already in
 * t_userinfo. It then inserts the user, puts the account, email and date in the session, and
 * derives a user number from the account and the click time. Finally it adds a default t_webinfo
 * row under that number and sends the browser to manage_count.aspx.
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
	/// reg 的摘要描述。
	/// </summary>
	public class reg : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.TextBox TextBox3;
		protected System.Web.UI.WebControls.TextBox TextBox4;
		protected System.Web.UI.WebControls.TextBox TextBox5;
		protected System.Web.UI.WebControls.TextBox TextBox6;
		protected System.Web.UI.WebControls.TextBox TextBox7;
		protected System.Web.UI.WebControls.TextBox TextBox8;

		protected System.Web.UI.WebControls.TextBox account;
		protected System.Web.UI.WebControls.TextBox password1;
		protected System.Web.UI.WebControls.TextBox password2;
		protected System.Web.UI.WebControls.TextBox email;
		protected System.Web.UI.WebControls.TextBox qq;
		protected System.Web.UI.WebControls.TextBox question;
		protected System.Web.UI.WebControls.TextBox answer;
		protected System.Web.UI.WebControls.TextBox webname;
		protected System.Web.UI.WebControls.TextBox weburl;
		protected System.Web.UI.WebControls.Button Button1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The browser runs checkadd() first, and a false result cancels the postback.
			Button1.Attributes.Add("onclick","return checkadd()");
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

		private void Button1_Click(object sender, System.EventArgs e)
		{
			
			string account1,password11,email1,qq1,question1,answer1,tjopen;
			milador.PublicMethod pm =new milador.PublicMethod();
			account1=pm.ReplaceToSafeString(account.Text);
			// The cleaned password is hashed with pm.MD5(...,16), and the same hash goes into both
			// s_password and s_passwordview; siteview checks s_passwordview.
			password11=pm.MD5(pm.ReplaceToSafeString(password1.Text),16);
			email1=pm.ReplaceToSafeString(email.Text);
			qq1=pm.ReplaceToSafeString(qq.Text);
			question1=pm.ReplaceToSafeString(question.Text);
			answer1=pm.ReplaceToSafeString(answer.Text);
			tjopen=Request["tjopen"];
			int tjvalue;
			// tjopen comes from the raw request, not a control; a missing or non-numeric value
			// becomes 0, and the value fills both i_private and s_addsort.
			if(!int.TryParse(tjopen,out tjvalue))
				tjvalue=0;
			
			//记录当前时间 方便以后生成唯一的记录ID
			DateTime datime = new DateTime();
			// Captured before the database work, so the user number reflects the time of the
			// click.
			datime=DateTime.Now;
			//检查数据库中有无相同的用户名存在
			int icount=0;
			milador.DataAccess db=new milador.DataAccess();
			icount=db.SearchValue("select * from t_userinfo where s_account='"+account1+"'");
			if(icount>=1)
			{
				Response.Write("<script>alert('该账号已经存在，请重新输入其它账号!');location.href='reg.aspx';</script>");
				// Ends the response so nothing else is written after the script.
				Response.End();
			}
			else
			{							
				//执行插入新记录的动作
				db.ExecuteSql("insert into t_userinfo (s_account,s_password,s_email,s_qq,s_question,s_answer,s_passwordview,d_regdate,i_use,i_class) values ('"+account1+"','"+password11+"','"+email1+"','"+qq1+"','"+question1+"','"+answer1+"','"+password11+"','"+DateTime.Now.ToShortDateString()+"',1,0)");
				//把SESSION传过去
				Session["s_account"]=account1;
				// Stores the raw email.Text, not the cleaned email1.
				Session["email"]=email.Text;
				Session["date"]=DateTime.Now.ToShortDateString();
							
				//使用当前时间 作为该用户统计的唯一ID
				int year,month,day,hour,minute,second;
				year=datime.Year;
				month=datime.Month;
				day=datime.Day;
				hour=datime.Hour;
				minute=datime.Minute;
				second=datime.Second;
				// Year followed by zero-padded month, day, hour, minute and second, e.g. month 3
				// becomes "03", giving a fixed 14 digits for a four-digit year.
				string date1=year+""+month.ToString("00")+""+day.ToString("00")+""+hour.ToString("00")+""+minute.ToString("00")+""+second.ToString("00");
				//账号只有一个字符时取该字符
				Session["s_usernumber"]=Session["s_account"].ToString().Substring(account1.Length>1 ? 1 : 0,1) +date1;
				//把关于默认网站信息写入
				db.ExecuteSql("insert into t_webinfo (s_weburl,s_webname,s_webtext,i_webclass,i_private,s_addsort,s_account,s_usernumber,d_regdate,i_use) values ('"+weburl.Text.Replace("'","''")+"','"+webname.Text.Replace("'","''")+"','',1,"+tjvalue+","+tjvalue+",'"+Session["s_account"].ToString().Replace("'","''")+"','"+Session["s_usernumber"].ToString().Replace("'","''")+"','"+DateTime.Now.ToString()+"',1)");
				// No Response.End follows, so the rest of the page still renders after this
				// script.
				Response.Write("<script>location.href='manage_count.aspx';</script>");
			}

		}
	}
}

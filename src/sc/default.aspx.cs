/*
 * Serves the login page. The first image button checks the typed account and password against
 * t_userinfo and the typed code against the one stored by getcode. On success it fills the session
 * entries other pages read, then redirects to manage_control.aspx; the second image button goes to
 * registration. getdate, getwebname and getweburl are public helpers that rely on the db field
 * created in Page_Load.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace sc
{
	/// <summary>
	/// default 的摘要说明。
	/// </summary>
	public class _default : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.ImageButton ImageButton2;
		protected System.Web.UI.WebControls.TextBox account;
		protected System.Web.UI.WebControls.TextBox pass;
		protected System.Web.UI.WebControls.TextBox gvnum;
		protected System.Web.UI.WebControls.Repeater Rp1;
		protected System.Web.UI.WebControls.Repeater Rp2;
		protected System.Web.UI.WebControls.Repeater Rp3;
		protected System.Web.UI.WebControls.Repeater Rp4;
		public milador.PublicMethod pm;
		public milador.DataAccess db;
		public string title;
		public int i;
		public int j;
		public string news;
		
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The button posts back only if the client-side checklogin function returns true.
			ImageButton1.Attributes.Add("onclick","return checklogin()");				

			pm=new milador.PublicMethod();
			title=pm.ChangeTitle("");
			db=new milador.DataAccess();
			i=1;
			j=1;
			title=pm.ChangeTitle("");
			int count=0;
			count=db.SearchValue("Select s_usernumber from t_webinfo where i_use=1 and i_private=1 and s_addsort=1");
			string s_usernumber;
			if (count<=0)
				s_usernumber="0";
			else
				s_usernumber="Select s_usernumber from t_webinfo where i_use=1 and i_private=1 and s_addsort=1";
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
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.ImageButton2.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton2_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Write("<Script>location.href='reg.aspx';</Script>");
			Response.End();
		}

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			
			
			string sname;
			string spass;
			string yanzheng;
			string fenlei;
			int get=0;
			sname=pm.ReplaceToSafeString(account.Text);
			spass=pm.ReplaceToSafeString(pass.Text);
			yanzheng=gvnum.Text.ToLower();
			milador.DataAccess mydb=new milador.DataAccess();
			
		 	// The password is hashed with the same pm.MD5(…,16) call that getpass.aspx.cs uses
		 	// when resetting, so values stored by either page match.
		 	get=mydb.SearchValue("select * from t_userinfo where s_password='"+pm.MD5(spass,16)+"' and s_account='"+sname+"'");
		
			string checknum;
			// getcode.aspx.cs stores digits and uppercase letters and the typed text is
			// lowercased, so the stored code is lowercased too and the comparison ignores case. An
			// empty stored code, e.g. when the image was never requested, always fails, and no
			// session entry is set before this check.
			checknum=Convert.ToString(Session["checknumber"]).ToLower();
			if(checknum=="" || checknum!=yanzheng)
			{
				Response.Write("<script>alert('警告：验证码错误!');location.href='default.aspx'</script>");
				Response.End();
			}
			
			
			
			if(get>=1)
			{
				// The row is fetched again with i_use=1 added, so only an enabled account can
				// return "1" here.
				fenlei=mydb.ExecuteSqlReturnOne("select * from t_userinfo where s_password='"+pm.MD5(spass,16)+"' and s_account='"+sname+"' and i_use=1","i_use");
				if(fenlei!="1")
				{
					Response.Write("<script>alert('警告：该账号已禁用!');location.href='default.aspx'</script>");
					Response.End();
				}
				
			
				

				Session["s_account"]=sname;
				// s_admin is set only for i_class "1"; DoSQL.aspx.cs redirects anyone without it.
				if(mydb.ExecuteSqlReturnOne("select * from t_userinfo where s_account='"+sname+"'","i_class")=="1")
					Session["s_admin"]=sname;
				Session["email"]=mydb.ExecuteSqlReturnOne("select * from t_userinfo where s_account='"+sname+"'","s_email");
				Session["date"]=mydb.ExecuteSqlReturnOne("select * from t_userinfo where s_account='"+sname+"'","d_regdate");
				Response.Write("<script>location.href='manage_control.aspx';</script>");
				Response.End();
			}
			else
			{
				Response.Write("<script>alert('警告：登录失败!');location.href='default.aspx';</script>");
				Response.End();
			}
			
		}
		/// <summary>
		/// Parses the value and returns it as a short date in the server's current culture. A value
		/// that is not a date throws.
		/// </summary>
		public string getdate(string svalue)
		{
			DateTime s1=new DateTime();
			s1=System.Convert.ToDateTime(svalue);
			return s1.ToShortDateString().ToString();

		}
		/// <summary>
		/// Looks up the site name for a site number in t_webinfo; getweburl does the same for
		/// s_weburl.
		/// </summary>
		public string getwebname(string svalue)
		{
			return db.ExecuteSqlReturnOne("select * from t_webinfo where s_usernumber='"+svalue+"'","s_webname");
		}
		public string getweburl(string svalue)
		{
			return db.ExecuteSqlReturnOne("select * from t_webinfo where s_usernumber='"+svalue+"'","s_weburl");
		}
	}
}

/*
 * Resets a password when the account, security question and answer typed on the form all match a
 * t_userinfo row. The three inputs are passed through ReplaceToSafeString and written back into
 * their text boxes before the queries use them.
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
	/// getpass 的摘要说明。
	/// </summary>
	public class getpass : System.Web.UI.Page
	{
	public string s_title;
	public milador.PublicMethod pm;
		protected System.Web.UI.WebControls.TextBox account;
		protected System.Web.UI.WebControls.TextBox question;
		protected System.Web.UI.WebControls.TextBox andwer;
		protected System.Web.UI.WebControls.Button button1;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.TextBox pass1;
		protected System.Web.UI.WebControls.TextBox pass2;
		public milador.DataAccess db;

		private void Page_Load(object sender, System.EventArgs e)
		{
			pm=new milador.PublicMethod();
			db=new milador.DataAccess();
			s_title=pm.ChangeTitle("找回密码!");
			// The button posts back only if the client-side checksub function returns true.
			button1.Attributes.Add("onclick","return checksub()");
			
			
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
			this.button1.Click += new System.EventHandler(this.button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void button1_Click(object sender, System.EventArgs e)
		{
			account.Text=pm.ReplaceToSafeString(account.Text);
			question.Text=pm.ReplaceToSafeString(question.Text);
			andwer.Text=pm.ReplaceToSafeString(andwer.Text);
			int num=0;
			num=db.SearchValue("select * from t_userinfo where s_account='"+account.Text+"'");
			if(num>0)
			{
				// An unknown account and a wrong question or answer end with the same message, so
				// the response does not tell them apart.
				num=db.SearchValue("select * from t_userinfo where s_account='"+account.Text+"' and s_question='"+question.Text+"' and s_answer='"+andwer.Text+"'");
				if(num>0)
				{
					
					// Only pass1 is hashed, with the same pm.MD5(…,16) call the login check in
					// default.aspx.cs uses, so the new password works there.
					db.ExecuteSql("update t_userinfo set s_password='"+pm.MD5(pass1.Text,16)+"' where s_account='"+account.Text+"'");
					Response.Write("<Script>alert('重设成功!!');location.href='default.aspx';</Script>");
					Response.End();
				}
				else
				{
					Response.Write("<Script>alert('重设失败!');location.href='default.aspx';</Script>");
					Response.End();
				}
				
			}
			else
			{
				Response.Write("<Script>alert('重设失败!');location.href='default.aspx';</Script>");
				Response.End();
			}
	
		}
	}
}

/*
 * Shows a site's URL, category and description for the user number in "u", and gates further
 * viewing behind the owner's password. Page_Load checks "u", finds the owning account in s_value
 * and fills the labels. A postback repeats Page_Load, so Button1_Click can reuse u and s_value. On
 * a matching password, Button1_Click puts u and the account in the session and redirects to
 * siteviewonline.aspx.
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
	/// siteview 的摘要描述。
	/// </summary>
	public class siteview : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Button1;
		public string s_title;			
		protected string u;
		public milador.DataAccess db;
		public milador.PublicMethod pm;
		public string s_value;
		private void Page_Load(object sender, System.EventArgs e)
		{
			db=new milador.DataAccess();
			pm=new milador.PublicMethod();
			s_title=pm.ChangeTitle("查看网站记录");
			// A missing or empty "u" ends the response with an error message.
			if(Request["u"]=="" || Request["u"]==null)
			{
				Response.Write("读取数据出错!");
				Response.End();
			}
			else
			{
				u=Request["u"];
				int icount=0;
				string s_class="";
				icount=db.SearchValue("select * from t_webinfo where s_usernumber='"+u.Replace("'","''")+"'");
				if(icount>0)
				{
					// The owning account; Button1_Click uses it to find the password row.
					s_value=db.ExecuteSqlReturnOne("select * from t_webinfo where s_usernumber='"+u.Replace("'","''")+"'","s_account");
					if(s_value!="" &&s_value!=null)
					{
					// u comes from the request, so it is HTML-encoded before display.
					Label2.Text=HttpUtility.HtmlEncode(u);
					s_class=db.ExecuteSqlReturnOne("select * from t_webinfo where s_usernumber='"+u.Replace("'","''")+"'","i_webclass");
					// If i_webclass is empty, Label3, Label4 and Label1 are left unset.
					if(s_class!="" &&s_class!=null)
					{
						icount=Convert.ToInt32(s_class);
						// Codes 1 to 15 map to category names; any other code leaves s_class as
						// the stored digits, e.g. "16".
						switch(icount)
						{
							case 1:
								s_class="电脑网络";
								break;
							case 2:
								s_class="综合网站";
								break;
							case 3:
								s_class="休闲娱乐";
								break;
							case 4:
								s_class="生活资讯";
								break;
							case 5:
								s_class="文化艺术";
								break;
							case 6:
								s_class="教育培训";
								break;
							case 7:
								s_class="情感交流";
								break;
							case 8:
								s_class="体育健身";
								break;
							case 9:
								s_class="医药卫生";
								break;
							case 10:
								s_class="新闻媒体";
								break;
							case 11:
								s_class="游戏世界";
								break;
							case 12:
								s_class="地方热线";
								break;
							case 13:
								s_class="公司企业";
								break;
							case 14:
								s_class="论坛社区";
								break;
							case 15:
								s_class="其它类别";
								break;
						}
						Label3.Text=s_class;
						Label4.Text=db.ExecuteSqlReturnOne("select * from t_webinfo where s_usernumber='"+u.Replace("'","''")+"'","s_webtext");
						Label1.Text=db.ExecuteSqlReturnOne("select * from t_webinfo where s_usernumber='"+u.Replace("'","''")+"'","s_weburl");


					}
					}
					else
					{
						Response.Write("读取数据出错!");
						Response.End();
					}
				}
				else
				{
					Response.Write("读取数据出错!");
					Response.End();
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

		private void Button1_Click(object sender, System.EventArgs e)
		{
			//这里控制是否正确输入密码 正确的话 导入到系统
			if(TextBox1.Text=="")
			{
				Response.Write("<script>location.href=top.location.href;</script>");
				Response.End();
			}
			int k=0;
			// Confirms the owning account still exists before checking the password.
			k =db.SearchValue("select * from t_userinfo where s_account='"+s_value+"'");
			if(k>=1)
			{
				// Hashes the entered text the same way reg stores it, pm.MD5(...,16), and compares
				// it with s_passwordview.
				k=db.SearchValue("select * from t_userinfo where s_account='"+s_value+"' and s_passwordview='"+pm.MD5(TextBox1.Text,16)+"'");
				if(k>=1)
				{
					//在这里转入相关连接
					//将查询用的值和 用户系统认定值传给session
					Session["s_usernumber"]=u;
					Session["uuid"]=s_value;
					Response.Write("<script>location.href='siteviewonline.aspx';</script>");
					Response.End();
				}
				else
					Response.Write("<script>alert('密码错误!');location.href=top.location.href;</script>");
			}
			else
				Response.Write("<script>alert('执行出错!');location.href=top.location.href;</script>");
		}

	}
}

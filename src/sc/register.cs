/*
 * Requires a login, exposes the session account through s_account, and has its button send the
 * browser to manage_webset.aspx through a script.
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
	/// register 的摘要描述。
	/// </summary>
	public class register : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected string s_account;

		private void Page_Load(object sender, System.EventArgs e)
		{
			new milador.PublicMethod().checklogin("s_account");
			// Reads the session only after checklogin; ToString throws if the key is still absent.
			s_account=Session["s_account"].ToString();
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
			// The URL carries no "sn", so manage_webset runs its lookup with an empty user number.
			Response.Write("<script>location.href='manage_webset.aspx'</script>");

		}
	}
}

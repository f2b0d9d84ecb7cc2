/*
 * Sets the page title from the numeric i request value, passing the chosen label through
 * ChangeTitle.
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
	/// help 的摘要说明。
	/// </summary>
	public class help : System.Web.UI.Page
	{
		public string s_title;
		public milador.PublicMethod pm;
		public int i;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Convert.ToInt32 gives 0 for a missing i and throws for non-numeric text. 0 and any
			// other unlisted value leave s_title null when it reaches ChangeTitle.
			i=System.Convert.ToInt32(Request["i"]);
			pm=new milador.PublicMethod();
			switch(i)
			{
				case 1:
					s_title="增值服务";break;
				case 3:
					s_title="常见问题";break;
				case 4:
					s_title="意见投诉";break;
				case 5:
					s_title="联系我们";break;
				case 7:
					s_title="登录帮助";break;
				case 9:
					s_title="系统功能演示";break;
			}
			s_title=pm.ChangeTitle(s_title);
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}

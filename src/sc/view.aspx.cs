/*
 * Detail page that reads a news id from the request, loads that row's caption and content from
 * t_news, and builds the page title from the caption, keeping all three in public fields for the
 * markup.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using milador;

namespace sc
{
	/// <summary>
	/// view 类注释.
	///  类名称：view
	///  创建时间：2007-03-06 14:55:38
	///	 功能：详细浏览
	/// </summary>
	///
	public class view : System.Web.UI.Page
	{
		public milador.PublicMethod pm;
		public milador.DataAccess db;
		public String title;
		public string content;
		public string txtcaption;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			pm=new PublicMethod();
			db=new DataAccess();
			String id=pm.ReplaceToSafeString(Request["id"]);
			int newsId;
			// A failed parse leaves newsId at 0, and only the parsed integer is joined into the
			// SQL, never the request text itself.
			int.TryParse(id,out newsId);

			txtcaption=db.ExecuteSqlReturnOne("select * from t_news where id="+newsId,"txtcaption");
			content=db.ExecuteSqlReturnOne("select * from t_news where id="+newsId,"txtContent");

			title=pm.ChangeTitle(txtcaption);
		}

		#region Web Form Designer generated code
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

/*
 * Gives a logged-in administrator a page that runs whatever SQL is typed into TextBox1. Button1
 * runs it as a command, and Button3 runs it as a query whose rows are written out as an HTML
 * table. Page_Load gates every request on the s_admin session entry, which the login handler in
 * sc/default.aspx.cs sets only for accounts whose i_class is "1".
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace TotalSystem
{
	/// <summary>
	/// DoSQL 的摘要说明。
	/// </summary>
	public class DoSQL : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button Button2;
	

		private void Page_Load(object sender, System.EventArgs e)
		{
			//只有管理员可以使用
			if(Convert.ToString(Session["s_admin"])=="")
			{
				Response.Write("<script>location.href='../sc/default.aspx'</script>");
				Response.End();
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
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			milador.DataAccess mydb=new milador.DataAccess();
			mydb.ExecuteSql(TextBox1.Text);
			Response.Write("<script>alert('命令执行成功');</script>");
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			TextBox1.Text="";
		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			milador.DataAccess mydb=new milador.DataAccess();
			DataTable dt=mydb.CreateDataTable(TextBox1.Text);
			Response.Write("<table border=1><tr>");
			for(int i=0; i <dt.Columns.Count; i++)
			{
				// Column names and cell values are HTML-encoded before they are written, so markup
				// characters in the data show up as plain text.
				Response.Write(string.Format("<td>{0}</td>",HttpUtility.HtmlEncode(dt.Columns[i].ToString())));
			}
			Response.Write("</tr>");
			for(int j=0;j<dt.Rows.Count;j++)
			{
				// Each row's cells are collected into one string and written with a single
				// Response.Write.
				string P_Str = "";
				for(int i=0;i<dt.Columns.Count;i++)
				{
					if(dt.Rows[j][i].ToString().Length == 0)
					{    //如果是空数据，进行替换操作，防止出错。
						P_Str +=string.Format("<td>{0}</td>","&nbsp;");
					}
					else
					{
						P_Str +=string.Format("<td>{0}</td>",HttpUtility.HtmlEncode(dt.Rows[j][i].ToString()));
					}
				}
				Response.Write(string.Format("<tr>{0}</tr>",P_Str));
			}
			Response.Write("</table>");

		}
	}
}

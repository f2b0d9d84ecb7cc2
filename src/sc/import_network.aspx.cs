/*
 * Loads ISP address ranges into t_network from a text file whose server-side path is typed into
 * txtIPFile. Each line holds a start IP, an end IP and a network name. The name is classified into
 * a code from 1 to 5 by substring, with the first matching name winning, and only lines with a
 * known code are inserted. Both IPs are stored as numbers by IPToLong, and getnetinfo.getnet later
 * finds a visitor's code by looking up the range that holds its address.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace sc
{
	/// <summary>
	/// import_network 的摘要说明。
	/// </summary>
	public class import_network : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtIPFile;
		protected System.Web.UI.WebControls.Button btnImport;
		protected System.Web.UI.WebControls.Label lblError;
		protected System.Web.UI.WebControls.Label Label1;

		

		private void Page_Load(object sender, System.EventArgs e)
		{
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
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void btnImport_Click(object sender, System.EventArgs e)
		{
			

			if (txtIPFile.Text == "")
			
				lblError.Text = "IP数据文件不能为空";
			
			else
				if (!File.Exists(txtIPFile.Text))
				{
					lblError.Text = "IP数据文件不存在";	
					
				}
				else
				{
					milador.DataAccess mydb=new milador.DataAccess();
					// Encoding.Default is the server's ANSI code page, so the file must use that
					// encoding for the Chinese name checks below to match.
					using (StreamReader sr = new StreamReader(txtIPFile.Text,System.Text.Encoding.Default))
					{
					string line = "";
					string ip1 = "";
					string ip2 = "";
					string netName = "";
					string intNet = "";
					string strSQL = "";
					int iPos = 0;
					long lRecord=0;
					//读取数据文件
					do
					{
					   //读入一行，如果无数据就退出
						line = sr.ReadLine();
						// A blank line stops the import early, even if more lines follow it.
						if (line =="")
						{
							break;
						}
						//初始化各项变量
					   ip1 = "";
					   ip2 = "";
					   netName = "";
					   intNet = "";	
						line = line + " ";
					   iPos = 0;
					   
					   //去掉开头的空格
					   line = line.TrimStart();
  					   
						//取出第一个IP数据
						iPos = line.IndexOf(" ");
						ip1 = line.Substring(0, iPos);
						line = line.Substring(iPos);
						line = line .TrimStart();
					   
						//取出第二个 IP数据
						iPos = line.IndexOf(" ");
						ip2 = line.Substring(0, iPos);
						line = line.Substring(iPos);
						//去掉首尾的空格
						netName = line.Trim();
					   
						//判断网络
						if (netName.IndexOf("电信") >=0) intNet = "1";
						else
							if (netName.IndexOf("网通") >=0) intNet = "2";
							else
								if (netName.IndexOf("教育网") >=0) intNet = "3";
								else
								if (netName.IndexOf("网吧") >=0) intNet = "4";
								else
									if (netName.IndexOf("铁通") >=0) intNet = "5";
									else
										intNet = "0";

						//是已知ISP，写入表格，否则丢弃，速度提升很多		
						if (intNet != "0")
						{
							strSQL = string.Format("insert into t_network (ip1, ip2, intNet) values({0},{1},{2})", IPToLong(ip1), IPToLong(ip2), intNet);
							//写入数据表格
							mydb.ExecuteSql(strSQL);
							//计录加一
							lRecord++;
					   }
					}while (sr.Peek()!=-1);
					
					// lRecord counts only the inserted lines, not every line read.
					Response.Write("<script>alert('成功导入"+lRecord.ToString()+"条记录！');</script>");
					}
				}
		}
		
		
		/// <summary>
		/// Uses the same conversion as getnetinfo.IPToLong, so stored ranges and looked-up
		/// addresses are on one scale.
		/// </summary>
		private long IPToLong(string strIP)
		{
			string[] strSplit;
			long lIP;
			strSplit=strIP.Split('.');
			if (strSplit.Length !=4)  return 0;
			lIP=0;
			lIP=lIP+ Convert.ToInt64(strSplit[0]) *256 *256 *256;
			lIP=lIP+ Convert.ToInt32(strSplit[1]) * 256 *256;
			lIP=lIP+ Convert.ToInt32(strSplit[2]) * 256;
			lIP=lIP+ Convert.ToInt32(strSplit[3]);
			return lIP;
		}
	}
}

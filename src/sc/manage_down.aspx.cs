namespace sc
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using milador;
	using System.IO;
	/// <summary>
	/// manage_down 的摘要说明。
	/// </summary>
	public class manage_down : System.Web.UI.Page
	{  
		public DataAccess db;
		public string s_title;
		public PublicMethod pm;

		private void Page_Load(object sender, System.EventArgs e)
		{
			pm= new PublicMethod();		
			pm.checklogin("s_account");
			s_title=pm.ChangeTitle("历史统计数据下载");
		    string strday=Request["d"];
			// The export runs only when a day is passed as "d"; without it the page just shows the
			// title and the week links.
			if((strday!="")&&(strday!=null))
			{
				DataSet ds=new DataSet();
				db=new DataAccess();
				//创建csv文件放到csv目录下.
				string pathstr=Server.MapPath(".")+"\\csv\\";
				// The file name is the day without dashes or slashes plus the user number, so
				// "2005-03-07" or "2005/03/07" for user 12 gives "20050307_12.csv".
				string filename=strday.Replace("-","").Replace("/","");
				filename=filename+"_"+Session["s_usernumber"].ToString();
				filename+=".csv";
				string basedir=Path.GetFullPath(pathstr);
				pathstr=pathstr+filename;
				// Stop without writing if the resolved path leaves the csv folder. The comparison
				// ignores case.
				if(!Path.GetFullPath(pathstr).ToLower().StartsWith(basedir.ToLower()))
				{
					return;
				}
				//删除原先同名的文件
				if(System.IO.File.Exists(pathstr))
				{
					System.IO.File.Delete(pathstr);
					StreamWriter sw=System.IO.File.CreateText(pathstr);
					sw.Close();
				}
				else
				{
					StreamWriter sw=System.IO.File.CreateText(pathstr);
					sw.Close();
				}
				// The whole day is covered, from 00:00:00 to 23:59:59, and only for the logged-in
				// user's rows.
				ds=db.CreateDataSet("select * from t_visitinfo where s_usernumber='"+Session["s_usernumber"]+"' and d_fvisit between '"+sqltext(strday)+" 00:00:00' and '"+sqltext(strday)+" 23:59:59'","tmp");
				// 为可写入获取 StreamWriter、
				StreamWriter SW;
				// Append mode on the emptied file, written in the system's default ANSI code page.
				SW=new StreamWriter(pathstr, true, System.Text.Encoding.Default);
				//写入columns
				SW.Write("IP地址,来自地区,操作系统,浏览器,屏幕分辨率,访问页面,来源页面,首次访问时间,最后访问时间,访问次数");
				for (int i=0;i<ds.Tables["tmp"].Rows.Count;i++)
				{ 
					// A line break goes before each row, so the file never ends with a blank line.
					SW.Write("\r\n");
					SW.Write(ds.Tables["tmp"].Rows[i]["s_ip"]);
					SW.Write(",");
					SW.Write(ds.Tables["tmp"].Rows[i]["i_dx"]);
					SW.Write(",");
					SW.Write(ds.Tables["tmp"].Rows[i]["s_platform"]);
					SW.Write(",");
					SW.Write(ds.Tables["tmp"].Rows[i]["s_browser"]);
					SW.Write(",");
					SW.Write(ds.Tables["tmp"].Rows[i]["wh"]);
					SW.Write(",");
					SW.Write(csvtext(ds.Tables["tmp"].Rows[i]["s_curl"]));
					SW.Write(",");
					SW.Write(csvtext(ds.Tables["tmp"].Rows[i]["s_furl"]));
					SW.Write(",");
					SW.Write(ds.Tables["tmp"].Rows[i]["d_fvisit"]);
					SW.Write(",");
					SW.Write(ds.Tables["tmp"].Rows[i]["d_lvisit"]);
					SW.Write(",");
					SW.Write(ds.Tables["tmp"].Rows[i]["i_visitnum"]);
				}
				SW.Close();
				// The file goes to the member through this page, which checks the login, and is then
				// removed, so the csv folder keeps no one's visits.
				Response.ContentType="text/csv";
				Response.AddHeader("Content-Disposition","attachment; filename="+filename);
				Response.BinaryWrite(File.ReadAllBytes(pathstr));
				File.Delete(pathstr);
				Response.End();
			}
		}

		/// <summary>
		/// Doubles single quotes so a value stays inside its SQL string literal; null becomes an
		/// empty string.
		/// </summary>
		private static string sqltext(string s)
		{
			return s==null?"":s.Replace("'","''");
		}

		/// <summary>
		/// Quotes a CSV field that holds a comma, a quote or a line break, doubling its quotes.
		/// </summary>
		private static string csvtext(object o)
		{
			string s=Convert.ToString(o);
			return s.IndexOfAny(new char[]{',','"','\r','\n'})<0?s:"\""+s.Replace("\"","\"\"")+"\"";
		}

		//取得当前周的日期
		public void getweek()
		{
			
			// Writes links for today and the six days before it, newest first, using the server's
			// short date format.
			int i=0;
			DateTime dt;
			dt=new DateTime();
			System.TimeSpan oneDay=new System.TimeSpan(1,0,0,0);
			dt=DateTime.Now;
			for(;i<=6;i++)
			{
				Response.Write("<a href='?d="+dt.ToShortDateString()+"'>"+dt.Month+"月"+dt.Day+"日</a>&nbsp;&nbsp;");
				dt=dt.Subtract(oneDay);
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}

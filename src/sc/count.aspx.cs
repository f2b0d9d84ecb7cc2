/*
 * Records one visit per visitor IP, per tracked site, per day, for a counting request that carries
 * the site's number in uuid. Requests with no uuid, an unknown site number or a site whose i_use
 * is "0" end without writing anything. The day's first hit inserts a t_visitinfo row, after
 * classifying the referrer in turl and, for Google and Baidu, counting the search keyword in
 * t_origin. Later hits that day update that row's counters. getnetinfo supplies the browser, the
 * platform and the ISP code.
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
	/// count 的摘要说明。
	/// </summary>
	public class count : System.Web.UI.Page
	{
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			string ip="";
			string browser="";
			string platform="";
			int intNet=0;
			int i=0;
			int j=0;
			int intfrom=0;
			string keyword="";
			string keyword2="";
			string userNumber="";
			
			string isShow="";
			int show=0;		
			
			string wh="";
			milador.DataAccess mydb=new milador.DataAccess();
			getnetinfo myget=new getnetinfo();
			DateTime today=new DateTime();
			today=DateTime.Now;
			// REMOTE_ADDR is the client address as the server sees it. getnet maps it to an ISP
			// code from 0 to 5 through the t_network ranges.
			ip=Request.ServerVariables["REMOTE_ADDR"].ToString();
			browser=myget.getbrowser();
			platform=myget.getPlatform();
			intNet=myget.getnet(ip);
			// hh and ld are read without escaping. hh equal to "1" sets inthv on a new row, and ld
			// is compared as a date on a repeat visit.
			string ishv=Request.QueryString["hh"];
			string strlv=Request.QueryString["ld"];
			userNumber=SqlSafe(Request["uuid"]);
			
			
			if( userNumber!="" && userNumber!=null)
			{
				show=mydb.SearchValue("select * from t_webinfo where s_usernumber='"+userNumber+"'");
				if (show<=0)
				{
					// Response.End throws to stop the request, so an unknown site gets neither a
					// visit row nor the cookie.
					Response.End();
				}
				else
				{
					isShow=mydb.ExecuteSqlReturnOne("select * from t_webinfo where s_usernumber='"+userNumber+"'","i_use");
					if (isShow=="0")
					{
						Response.End();
					}
				}
				string sql="";
				
				// Looks for a row for this IP and site whose first visit is today. Finding none
				// means this is the day's first hit.
				i=mydb.SearchValue("select s_ip from t_visitinfo where s_ip='"+ip+"' and s_usernumber='"+userNumber+"' and datediff(day,d_fvisit,getdate())=0");
				if(i<=0)
				{
					string turl=SqlSafe(Request["turl"]);
					string curl=SqlSafe(Request["curl"]);
					intfrom=0;
					milador.PublicMethod fn=new milador.PublicMethod();
					// intfrom becomes 1 for any non-empty referrer, and is then raised to 2 for
					// Google or 3 for Baidu.
					if(Request["turl"]!="" && Request["turl"]!=null)
					{
						intfrom=1;
						turl=turl.ToLower();
						turl=turl.Replace("ie=utf-8","ie=gb2312");
						
						if(turl.IndexOf("www.google")!=-1)
						{//google
							intfrom=2;
							if(turl.IndexOf("*q=")!=-1 || turl.IndexOf("?q=")!=-1)
							{
								j=0;
								j=turl.IndexOf("*q=");
								if(j==-1)
									j=turl.IndexOf("?q=");
								j=j+3;
								
								keyword=turl.Substring(j);
								if(keyword.IndexOf("&")!=-1)
									keyword=keyword.Substring(0,keyword.IndexOf("&"));

								if(keyword.IndexOf("*")!=-1)
									keyword=keyword.Substring(0,keyword.IndexOf("*"));
							}
							if(keyword!="" && keyword!=null)
							{
								// Keeps one t_origin row per keyword, site, engine and day. An
								// existing row gets i_num incremented; otherwise a new row starts
								// at 1.
								if(mydb.SearchValue("select s_keyword from t_origin where s_keyword='"+keyword+"' and s_usernumber='"+userNumber+"' and datediff(day,d_date,getdate())=0 and i_search=2")>=1)
									mydb.ExecuteSql("update t_origin set i_num=i_num+1 where s_keyword='"+keyword+"' and s_usernumber='"+userNumber+"' and datediff(day,d_date,getdate())=0 and i_search=2");
								else
									mydb.ExecuteSql("insert into t_origin (s_usernumber,s_keyword,d_date,i_search,i_num) values ('"+userNumber+"','"+keyword+"','"+today+"',"+intfrom.ToString()+",1)");
							}
						}
						else if(turl.IndexOf("baidu.com")!=-1)
						{//baidu
							intfrom=3;
							// Same extraction as the Google branch, using "wd=" and an offset of
							// 4.
							if(turl.IndexOf("*wd=")!=-1 || turl.IndexOf("?wd=")!=-1)
							{
								j=0;
								j=turl.IndexOf("*wd=");
								if(j==-1)
									j=turl.IndexOf("?wd=");
								j=j+4;
								
								keyword2=turl.Substring(j);
								if(keyword2.IndexOf("&")!=-1)
									keyword2=keyword2.Substring(0,keyword2.IndexOf("&"));

								if(keyword2.IndexOf("*")!=-1)
									keyword2=keyword2.Substring(0,keyword2.IndexOf("*"));
							}
							if(keyword2!="" && keyword2!=null)
							{
								if(mydb.SearchValue("select s_keyword from t_origin where s_keyword='"+keyword2+"' and s_usernumber='"+userNumber+"' and datediff(day,d_date,getdate())=0 and i_search=3")>=1)
									mydb.ExecuteSql("update t_origin set i_num=i_num+1 where s_keyword='"+keyword2+"' and s_usernumber='"+userNumber+"' and datediff(day,d_date,getdate())=0 and i_search=3");
								else
									mydb.ExecuteSql("insert into t_origin (s_usernumber,s_keyword,d_date,i_search,i_num) values ('"+userNumber+"','"+keyword2+"','"+today+"',"+intfrom.ToString()+",1)");
							}
						}
					}
					else
						turl="";

					// Screen size as width "X" height, e.g. w=1024 and h=768 give "1024X768".
					wh=SqlSafe(Request["w"]+"X"+Request["h"]);
					
					string fromIP="";
					fromIP=fn.ipwhere2(ip);
					// The location code from ipwhere2 defaults to "0" because it goes unquoted
					// into the numeric i_dx column.
					if (fromIP=="" || fromIP==null)
					fromIP="0";

					turl=turl.Replace("*","&");
					// An empty referrer is stored as "1".
					if (turl=="" || turl==null)
					{
						turl="1";
					}
					if(ishv=="1")
					{
						sql="insert into t_visitinfo (s_ip,s_browser,s_platform,s_usernumber,d_fvisit,d_lvisit,i_ptoid,i_visitnum,i_class,s_furl,s_curl,i_gonum,i_dx,wh,intnet,inthv) values ('"+ip+"','"+browser+"','"+platform+"','"+userNumber+"','"+today+"','"+today+"',0,1,"+intfrom.ToString()+",'"+turl+"','"+curl+"',1,"+fromIP+",'"+wh+"',"+intNet.ToString()+",1)";
					}
					else
					{
						sql="insert into t_visitinfo (s_ip,s_browser,s_platform,s_usernumber,d_fvisit,d_lvisit,i_ptoid,i_visitnum,i_class,s_furl,s_curl,i_gonum,i_dx,wh,intnet,inthv) values ('"+ip+"','"+browser+"','"+platform+"','"+userNumber+"','"+today+"','"+today+"',0,1,"+intfrom.ToString()+",'"+turl+"','"+curl+"',1,"+fromIP+",'"+wh+"',"+intNet.ToString()+",0)";
					}
				}
				else
				{
					if(ishv=="1")
					{
						// A missing ld becomes DateTime.MinValue, and an ld that is not a date
						// throws FormatException. Only an ld equal to today's date leaves i_gonum
						// unchanged.
						if(System.Convert.ToDateTime(strlv)==System.Convert.ToDateTime(DateTime.Now.ToShortDateString()))
						{//同一天不加公司访问记录
							sql="update t_visitinfo set d_lvisit='"+today+"',i_visitnum=i_visitnum+1 where s_ip='"+ip+"' and s_usernumber='"+userNumber+"' and datediff(day,d_lvisit,getdate())=0";
						}
						else
						{
							sql="update t_visitinfo set d_lvisit='"+today+"',i_visitnum=i_visitnum+1 ,i_gonum=i_gonum+1 where s_ip='"+ip+"' and s_usernumber='"+userNumber+"' and datediff(day,d_lvisit,getdate())=0";
						}

						
					}
					else
					{
						sql="update t_visitinfo set d_lvisit='"+today+"',i_visitnum=i_visitnum+1 ,i_gonum=i_gonum+1 where s_ip='"+ip+"' and s_usernumber='"+userNumber+"' and datediff(day,d_lvisit,getdate())=0";
					}
				}

				// Both branches above assign sql, so it is always set when this line runs.
				mydb.ExecuteSql(sql);

				// The cookie is sent on every counted hit, including repeat hits that only update
				// the row.
				HttpCookie newCookie=new HttpCookie("yk_date");
				newCookie.Value=DateTime.Now.ToString();
				newCookie.Expires=DateTime.Now.AddDays(1);
				Response.Cookies.Add(newCookie);

			}
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
		/// becomes a''b. Null is returned as null so callers can still test for it.
		/// </summary>
		private string SqlSafe(string value)
		{
			if(value==null)
				return null;
			return value.Replace("'","''");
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

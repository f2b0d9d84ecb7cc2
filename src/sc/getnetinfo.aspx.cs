/*
 * Reads the visitor's platform and browser type from the current request's browser capabilities.
 * It also maps an IPv4 address to an ISP code using the ranges import_network.aspx.cs loads into
 * t_network; count.aspx.cs uses all three results.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace sc
{
	/// <summary>
	/// getnetinfo 的摘要说明。
	/// </summary>
	public class getnetinfo
	{
		public string getip()
		{
			return null;
		}

		public string getPlatform()
		{
			HttpBrowserCapabilities bc=HttpContext.Current.Request.Browser;
			return bc.Platform;     //获取访客正在使用的操作系统
		}
		
		public string getbrowser()
		{
			HttpBrowserCapabilities bc = System.Web.HttpContext.Current.Request.Browser; 
			/*获取访客主机浏览器类型*/
			return bc.Type;
		}

		public int getnet(string strip)
		{
			int intNet=0;
			string strSQL;
			strSQL=string.Format("select intNet from t_network where ip1<={0} and ip2>={0}", IPToLong(strip));
			milador.DataAccess mydb=new milador.DataAccess();
			// Codes "1" to "5" pass through as numbers; any other result gives 0.
			switch (mydb.ExecuteSqlReturnOne(strSQL,"intNet"))
			{
				case "1":
					intNet=1;break;
				case "2":
					intNet=2;break;
				case "3":
					intNet=3;break;
				case "4":
					intNet=4;break;
				case "5":
					intNet=5;break;
				default:
					intNet=0;break;
			}
			return intNet;
		}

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

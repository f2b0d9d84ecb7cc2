/*
 * Gathers web helpers: hashing, keyword screening of input text, a session login check, and
 * lookups that read the database through a new DataAccess for each call. The constructor needs a
 * live HttpContext and replaces the configured server url with the current request's directory.
 * The IP lookups chain together: ipwhere2 turns a dotted address into a number with Dot2LongIP and
 * finds the matching range id, and ipwhere turns such an id into a city name.
 */
using System;
using System.Configuration;
using System.Web;
using System.Data.SqlClient;
using System.Web.Security;

namespace milador
{
	public class PublicMethod
	{
		public string s_p_url = ConfigurationSettings.AppSettings["serverurl"];//取得默认的系统url
		public string s_systemname = ConfigurationSettings.AppSettings["systemname"];//系统标题
		public PublicMethod()
		{
			HttpRequest Request = HttpContext.Current.Request;
			string s_url = Request.Url.ToString();
			s_url = s_url.Substring(0,s_url.LastIndexOf("/"));
			s_p_url = s_url;
		}

		//MD5加密算法
		public string MD5(string strData,int nLen)
		{		
			string str_md5 = "";
			// A length of 16 keeps hex characters 8 through 23 of the lowercase 32-character
			// digest; any length other than 16 or 32 returns an empty string.
			if(nLen == 16)
				str_md5 = FormsAuthentication.HashPasswordForStoringInConfigFile(strData,"MD5").ToLower().Substring(8,16);
			if(nLen == 32)
				str_md5 = FormsAuthentication.HashPasswordForStoringInConfigFile(strData,"MD5").ToLower();
			return str_md5;
		}

		//对字符串进行安全替换
		public string ReplaceToSafeString(string content)
		{
			content = content.Replace("'","");
			content = content.Replace("\"","");
			string s_content = content.ToUpper();
			// Matching is done on the uppercased text, and any listed keyword followed by a space
			// throws, even inside a word; for example "color red" contains "OR " and is rejected.
			if( (s_content.IndexOf("SELECT ") >= 0) || (s_content.IndexOf("UPDATE ") >= 0) || 
				(s_content.IndexOf("DELETE ") >= 0) || (s_content.IndexOf("AND ") >= 0) || 
				(s_content.IndexOf("OR ") >= 0) || (s_content.IndexOf("IN ") >= 0) || 
				(s_content.IndexOf(" SELECT ") >= 0) || (s_content.IndexOf(" UPDATE ") >= 0) || 
				(s_content.IndexOf(" DELETE ") >= 0) || (s_content.IndexOf(" AND ") >= 0) || 
				(s_content.IndexOf(" OR ") >= 0) || (s_content.IndexOf(" WHERE ") >= 0) || 
				(s_content.IndexOf(" FROM ") >= 0) || (s_content.IndexOf(" IN ") >= 0) || 
				(s_content.IndexOf("EXEC ") >= 0) || (s_content.IndexOf(" EXEC ") >= 0))
				throw new Exception("传递的参数包含非法字符串");

			return content;
		}

		//验证是否登录
		public int checklogin(string s_login)
		{
			// A missing or empty session value writes a redirect script to default.aspx and ends
			// the response.
			if((HttpContext.Current.Session[s_login] == null) || object.Equals(HttpContext.Current.Session[s_login], ""))
			{
				//输出并跳转
				HttpContext.Current.Response.Write("<script>location.href='default.aspx'</script>");
				HttpContext.Current.Response.End();
				return 0;
			}
			return 1;
		}

		//输出协议信息
		public void disptext(int i)
		{
			int tempint;
			tempint = 0;
			DataAccess data = new DataAccess();
			tempint = data.SearchValue("select m_text from t_text where i_class=" + i.ToString());
			// The row count is checked first so the text is fetched only when a row for this class
			// exists; otherwise nothing visible is written.
			if(tempint >= 1)
			{
				string temp;
				temp = "";
				temp = data.ExecuteSqlReturnOne("select m_text from t_text where i_class=" + i.ToString(), "m_text");
				HttpContext.Current.Response.Write(temp);
			}
			else
				HttpContext.Current.Response.Write("");
		}

		//修改标题
		public string ChangeTitle(string s_title)
		{
			return s_systemname;
		}

		//根据地址编号返回城市名称
		public string ipwhere(int i_id)
		{
			int temp;
			temp = 0;
			string count;
			count = "";

			DataAccess data = new DataAccess();
			temp = data.SearchValue("select id from t_address where id=" + i_id);
			if(temp >= 1)
			{
				count = data.ExecuteSqlReturnOne("select top 1 * from T_address where id=" + i_id,"city");
				// A missing id and an empty city both give the same fallback name.
				if(count == null || count == "")
					count = "未知";
			}
			else
			{
				count = "未知";
			}	
			return count;	
		}

		//求出IP对应的DATAADDR
		public string ipwhere2(string s_value)
		{
			long ip;
			int count;
			ip = Dot2LongIP(s_value);
			DataAccess data = new DataAccess();
			// Looks for a range whose bounds contain the number; when there is none, a fixed
			// default id is returned instead.
			count = data.SearchValue("select top 1 * from T_address where ip1<=" + ip + " and ip2>=" + ip);
			if(count >= 1)
			{
				s_value = data.ExecuteSqlReturnOne("select top 1 id from T_address where ip1<=" + ip + " and ip2>=" + ip,"id");
			}
			else
			{
				s_value = "127968";
			}
			return s_value;
		}

		//转化IP到数据库中的数字形式
		public long Dot2LongIP(string dotIP)
		{
			string[] IPArr;
			long IP;
			IPArr = dotIP.Split('.');

			//每个位置都是8位，求出十进制的值
			IP = 16777216 * Convert.ToInt64(IPArr[0]) + 65536 * Convert.ToInt64(IPArr[1]) + 256 * Convert.ToInt64(IPArr[2]) + Convert.ToInt64(IPArr[3]);		
			return IP;
		}
	}
}

/*
 * Demo page that fills a drop-down on first load, writes a cookie and reads it back, echoes the
 * drop-down's selection, and can draw a four-digit number into a GIF under the img folder. Each
 * button handler is wired in InitializeComponent and acts only on the current request and
 * response.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Security.Cryptography;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;



namespace sc
{
	/// <summary>
	/// WebForm2 的摘要说明。
	/// </summary>
	public class WebForm2 : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.DropDownList dd1;
		protected System.Web.UI.WebControls.Button Button4;
		protected System.Web.UI.WebControls.Button Button1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Items are added on the first load only; postbacks get them back from view state.
			if(IsPostBack)
				return;
			ListItem li=new ListItem("所有","0");
			dd1.Items.Add(li);
			li=new ListItem("google","2");
			dd1.Items.Add(li);
			li=new ListItem("百度","3");
			dd1.Items.Add(li);
		}

		public void randomNumber()
		{
			//产生随机数
			Bitmap image=new Bitmap(36,16);//创建一个位图对象
			Graphics g=Graphics.FromImage(image);//定义一个图形对象
			g.FillRectangle(Brushes.White,new Rectangle(0,0,36,16));
			Font f=new Font("Times New Roman",10);//创建一个文本输出格式
			RectangleF rf=new RectangleF(0,0,36,16);
			byte[] bytes=new byte[4];
			using (RNGCryptoServiceProvider rng=new RNGCryptoServiceProvider())
			{
				rng.GetBytes(bytes);
			}
			// The four random bytes become an unsigned int, and its remainder by 8999 is 0..8998,
			// so the number is always 1000..9998; for example, a remainder of 42 gives 1042.
			int randomNumber=1000+(int)(BitConverter.ToUInt32(bytes,0)%8999);//产生随机数
			g.FillRectangle(Brushes.BurlyWood,rf);
			g.DrawString(randomNumber.ToString(),f,Brushes.Blue,rf);//画出图来

			// The file name is fixed, so each call replaces the previous image; the font, graphics
			// and bitmap are disposed only after the save.
			image.Save(System.IO.Path.Combine(Server.MapPath("img"),"Img.gif"),System.Drawing.Imaging.ImageFormat.Gif);
			f.Dispose();
			g.Dispose();
			image.Dispose();
			//保存这个图象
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Button4.Click += new System.EventHandler(this.Button4_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// No expiry is set, so the browser keeps this as a session cookie; Button2_Click reads
			// it back under the same name "hc" and writes nothing if it is absent.
			HttpCookie cOne=new HttpCookie("hc","大家好呀!");
			Response.Cookies.Add(cOne);   
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			HttpCookie cookie=Request.Cookies["hc"];
			if (cookie!=null)
				Response.Write(cookie.Value);
		}

		private void Button4_Click(object sender, System.EventArgs e)
		{
			Response.Write("si:="+dd1.SelectedIndex);
			Response.Write("<BR>");
			Response.Write("sv:="+dd1.SelectedValue);
		}
	}
}

/*
 * Serves a GIF image of a random five-character code and keeps the code in Session["checknumber"],
 * where the login handler in default.aspx.cs compares it with what the user typed. Page_Load
 * generates the code first because the image is drawn from it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace sc
{
	/// <summary>
	/// getcode 的摘要说明。
	/// </summary>
	public class getcode : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			string code = this.GenerateCheckCode(); //产生验证码
			this.CreateCheckCodeImage(code);		//创建验证码图象		
		
		}
		/// <summary>
		/// 产生随机的验证码
		/// </summary>
		/// <returns>string</returns>
		private string GenerateCheckCode()
		{
			int number;
			char code;
			string checkCode = String.Empty;

			// Each character draws four fresh bytes from the cryptographic generator.
			System.Security.Cryptography.RandomNumberGenerator random = System.Security.Cryptography.RandomNumberGenerator.Create();
			byte[] buffer = new byte[4];

			for(int i=0; i<5; i++)
			{
				random.GetBytes(buffer);
				// Masking with int.MaxValue clears the sign bit, so the remainders below are never
				// negative. Example: number 7 is odd and 7/2 is 3, giving 'D'; number 8 is even
				// and 8/2 is 4, giving '4'.
				number = BitConverter.ToInt32(buffer, 0) & int.MaxValue;
				//最低位选数字或字母，其余位选字符
				if (number % 2 == 0)
					code = (char)('0' + (char)(number / 2 % 10)); //转换整数为对应的字符
				else
					code = (char)('A' + (char)(number / 2 % 26)); //转换整数为对应的字符
				checkCode += code.ToString();
			}
			// 把随机生成的验证码放入Session中
			Session["checknumber"] = checkCode;

			return checkCode;
		}

		/// <summary>
		/// 创建验证码图象文件
		/// </summary>
		/// <param name="checkCode">validate CheckCode</param>
		private void CreateCheckCodeImage(string checkCode)
		{
			if (checkCode == null || checkCode.Trim() == String.Empty)
				return;

			// The width is 12.5 pixels per character rounded up, so five characters give a 63 by
			// 22 image.
			System.Drawing.Bitmap image = new System.Drawing.Bitmap((int)Math.Ceiling((checkCode.Length*12.5)), 22);
			//创建image的Graphics
			System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(image);
			
			try
			{
				//生成随机生成器 
				Random random = new Random();

				//清空图片背景色
				g.Clear(System.Drawing.Color.White);

				//画图片的干扰线
				int i,x1,x2,y1,y2;
				for (i=0;i<25;i++)
				{
					x1 = random.Next(image.Width);
					x2 = random.Next(image.Width);
					y1 = random.Next(image.Height);
					y2 = random.Next(image.Height);
             
					g.DrawLine(Pens.Silver,x1,y1,x2,y2);
				}

				// The text is drawn before the noise pixels, so those pixels land on top of it.
				Font font = new System.Drawing.Font("Arial", 12, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic));

				System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0,0,image.Width,image.Height),System.Drawing.Color.Blue,System.Drawing.Color.DarkRed,1.2f,true);
				 g.DrawString(checkCode,font,brush,2,2);
				font.Dispose();
				brush.Dispose();

				//图片加噪：画图片的前景噪音点
				int j,r,c;
				for (j=0;j<100;j++)
				{
					r = random.Next(image.Width);
					c = random.Next(image.Height);
					// The random integer is used as a packed ARGB colour, so each pixel's alpha
					// varies as well as its colour.
					image.SetPixel(r,c,Color.FromArgb(random.Next()));
				}
				
				//画图片的边框线
				g.DrawRectangle(Pens.Silver, 0, 0, image.Width-1, image.Height-1);
				
				MemoryStream ms = new MemoryStream();
				image.Save(ms,System.Drawing.Imaging.ImageFormat.Gif);
				// ClearContent drops anything already buffered, so the response body holds only
				// the GIF bytes.
				Response.ClearContent(); 
				Response.ContentType = "image/Gif";
				Response.BinaryWrite(ms.ToArray());
			}
			finally
			{
				// The finally block disposes the graphics and the bitmap whether drawing succeeded
				// or threw.
				g.Dispose();
				image.Dispose();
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

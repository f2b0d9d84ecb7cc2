/*
 * Works as a step after login: Page_Load finds the first t_webinfo row for the session's
 * s_account. When one exists, it copies that row's s_usernumber and s_weburl into session state,
 * which manage_come filters on, and redirects to manage_count.aspx. When no row exists the page
 * renders, and Button1 sends the user on to manage_webset.aspx.
 */
namespace sc
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using milador;

    public class manage_control : Page
    {
        protected Repeater Rpt;
        public string s_title;
        public PublicMethod pm;
        protected Button Button1;
        protected Label Label1;
        protected Label Label2;
        protected Label Label3;
        public DataAccess db;

        /// <summary>
        /// Maps category codes 1 to 15 to their display names; any other code, 0 included, gives an
        /// empty string.
        /// </summary>
        public string classname(int i_class)
        {
            switch (i_class)
            {
                case 1:
                    return "电脑网络";

                case 2:
                    return "综合网站";

                case 3:
                    return "休闲娱乐";

                case 4:
                    return "生活资讯";

                case 5:
                    return "文化艺术";

                case 6:
                    return "教育培训";

                case 7:
                    return "情感交流";

                case 8:
                    return "体育健身";

                case 9:
                    return "医药卫生";

                case 10:
                    return "新闻媒体";

                case 11:
                    return "游戏世界";

                case 12:
                    return "地方热线";

                case 13:
                    return "公司企业";

                case 14:
                    return "论坛社区";

                case 15:
                    return "其它类别";
            }
            return "";
        }

        /// <summary>
        /// Only 0 gives the private label; every other value, negatives included, reads as public.
        /// </summary>
        public string getprv(int i_private)
        {
            if (i_private == 0)
            {
                return "保密";
            }
            return "公开";
        }

        /// <summary>
        /// Only 1 gives the joined label; any other value gives the not-joined label.
        /// </summary>
        public string getsort(int i_private)
        {
            if (i_private == 1)
            {
                return "加入";
            }
            return "没加入";
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.Button1.Click += new EventHandler(this.Button1_Click);
            this.Load += new EventHandler(this.Page_Load);
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            // Redirects by client script, and Response.End stops anything after it from writing to
            // the page.
            Response.Write("<Script>location.href='manage_webset.aspx'</Script>");
            Response.End();
        }

        private void Page_Load(object sender, EventArgs e)
        {
            this.pm = new PublicMethod();
            this.pm.checklogin("s_account");
            this.db = new DataAccess();
            // Quotes in the account name are doubled for the SQL literal, and top 1 means only the
            // first matching row is used if an account has several.
            DataTable site = this.db.CreateDataTable("select top 1 * from t_webinfo where s_account='" + Convert.ToString(Session["s_account"]).Replace("'", "''") + "'");
            if (site.Rows.Count > 0)
            {
                Session["s_usernumber"] = site.Rows[0]["s_usernumber"].ToString();
                Session["s_weburl"] = site.Rows[0]["s_weburl"].ToString();
                // Because of this script redirect plus Response.End, an account with a site row
                // never sees this page's own content.
                Response.Write("<Script>location.href='manage_count.aspx';</Script>");
                Response.End();
            }
        }
    }
}

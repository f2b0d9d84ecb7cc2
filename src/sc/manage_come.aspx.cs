namespace sc
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using milador;

    /// <summary>
    /// Lists the referring URLs for the signed-in site on one day, paged 20 rows at a time, with a
    /// visit count and a percentage bar per row. The day is today unless a "d" query value picks
    /// another one.
    /// </summary>
    public class manage_come : Page
    {
        protected Repeater Rpt;
        public DataAccess db;
        public string s_title;
        protected TextBox TextBox1;
        protected Button Button1;
        protected Button Button2;
        public PublicMethod pm;
        public string strD;
        public string para2;

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal. Null converts to
        /// an empty string, so a missing session value still gives a valid query.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        private void Page_Load(object sender, EventArgs e)
        {
            this.pm = new PublicMethod();
            this.pm.checklogin("s_account");
            this.s_title = this.pm.ChangeTitle("今日来路统计");
            int totalRecord = 0;
            int currentpage = 0;
            this.strD = "";
            this.para2 = "";
            this.db = new DataAccess();
            // A missing or empty "page" value and a value of 0 both fall back to page 1. Text that
            // isn't a number makes Convert.ToInt32 throw.
            if (!object.Equals(base.Request["page"], null) && !(base.Request["page"] == ""))
            {
                currentpage = Convert.ToInt32(base.Request["page"]);
                if (currentpage == 0)
                {
                    currentpage = 1;
                }
            }
            else
            {
                currentpage = 1;
            }
            if (!base.IsPostBack)
            {
                // The row set is bound only on the first request. On postback the repeater gets
                // its rows from view state or from Button1_Click, and only the filter text is
                // stored.
                if ((base.Request["d"] != "") && (base.Request["d"] != null))
                {
                    this.strD = base.Request["d"].ToString();
                    string str2 = "select s_furl from t_visitinfo where datediff(day,d_fvisit,'" + SqlText(this.strD) + "')=0 and s_usernumber='" + SqlText(base.Session["s_usernumber"]) + "' group by s_furl";
                    totalRecord = this.db.SearchValue(str2);
                    this.Rpt.DataSource = this.db.DsPage(str2, currentpage, 20, totalRecord).Tables[0];
                    this.Rpt.DataBind();
                    // Carries the chosen day into the pager links, so paging stays on that day.
                    this.db.m_param = "&d=" + this.strD;
                }
                else
                {
                    totalRecord = this.db.SearchValue("select s_furl from t_visitinfo where datediff(day,d_fvisit,getdate())=0 and s_usernumber='" + SqlText(base.Session["s_usernumber"]) + "' group by s_furl");
                    this.Rpt.DataSource = this.db.DsPage("select s_furl from t_visitinfo where datediff(day,d_fvisit,getdate())=0 and s_usernumber='" + SqlText(base.Session["s_usernumber"]) + "' group by s_furl", currentpage, 20, totalRecord).Tables[0];
                    this.Rpt.DataBind();
                }
            }
            else
            {
                // Because para2 is set here, getbb and getnum switch to the LIKE filter for the
                // rows that Button1_Click binds.
                this.para2 = this.TextBox1.Text;
            }
        }

        /// <summary>
        /// Builds the HTML bar for one source. Its percentage is that source's visits out of all
        /// the owner's visits on the same day.
        /// </summary>
        public string getbb(string webname)
        {
            string str2;
            string str3;
            int num;
            int num2;
            int num3;
            double num4;
            if (this.para2 == "")
            {
                if (this.strD != "")
                {
                    str2 = "select * from t_visitinfo where datediff(day,d_fvisit,'" + SqlText(this.strD) + "')=0 and s_usernumber='" + SqlText(base.Session["s_usernumber"]) + "'";
                    str3 = "select * from t_visitinfo where datediff(day,d_fvisit,'" + SqlText(this.strD) + "')=0 and s_furl='" + SqlText(webname) + "' and s_usernumber='" + SqlText(base.Session["s_usernumber"]) + "'";
                }
                else
                {
                    str2 = "select * from t_visitinfo where datediff(day,d_fvisit,getdate())=0 and s_usernumber='" + SqlText(base.Session["s_usernumber"]) + "'";
                    str3 = "select * from t_visitinfo where datediff(day,d_fvisit,getdate())=0 and s_furl='" + SqlText(webname) + "' and s_usernumber='" + SqlText(base.Session["s_usernumber"]) + "'";
                }
            }
            else
            {
                // With a filter set, both counts use today even if a day was chosen, which matches
                // Button1_Click, since it also searches today only. The filter picks the rows; each
                // row counts its own source.
                str2 = "select * from t_visitinfo where datediff(day,d_fvisit,getdate())=0 and s_usernumber='" + SqlText(base.Session["s_usernumber"]) + "'";
                str3 = "select * from t_visitinfo where datediff(day,d_fvisit,getdate())=0 and s_usernumber='" + SqlText(base.Session["s_usernumber"]) + "' and s_furl='" + SqlText(webname) + "'";
            }
            num = this.db.SearchValue(str2);
            num2 = this.db.SearchValue(str3);
            num3 = 0;
            // The factor (0.1 / n) * 1000 equals 100 / n, so this is a plain percentage. Example:
            // 3 of 12 visits gives 25. Zero total visits divides by zero and yields NaN, and
            // Convert.ToInt32 throws on NaN.
            num4 = ((num2 * 0.1) / ((double) num)) * 1000.0;
            num3 = Convert.ToInt32(num4);
            return ("<table cellpadding=0 cellspacing=0 height=20 align=left border=0 width=80%><tr　height=20><td background='images/line.gif' width='" + num3.ToString() + "%'>&nbsp;</td><td class=font12text>&nbsp;" + num3.ToString() + "%</td></tr></table>");
        }

        /// <summary>
        /// Returns the visit count for one source as text. It picks the day and filter the same way
        /// getbb does, so the number and the bar agree.
        /// </summary>
        public string getnum(string webname)
        {
            if (this.para2 == "")
            {
                if (this.strD != "")
                {
                    return this.db.SearchValue("select * from t_visitinfo where datediff(day,d_fvisit,'" + SqlText(this.strD) + "')=0 and s_furl='" + SqlText(webname) + "' and s_usernumber='" + SqlText(base.Session["s_usernumber"]) + "'").ToString();
                }
                return this.db.SearchValue("select * from t_visitinfo where datediff(day,d_fvisit,getdate())=0 and s_furl='" + SqlText(webname) + "' and s_usernumber='" + SqlText(base.Session["s_usernumber"]) + "'").ToString();
            }
            return this.db.SearchValue("select * from t_visitinfo where datediff(day,d_fvisit,getdate())=0 and s_usernumber='" + SqlText(base.Session["s_usernumber"]) + "' and s_furl='" + SqlText(webname) + "'").ToString();
        }

        public string getwebname(string webname)
        {
            // A source of "1" or null means no referrer and shows the fixed label. Any other value
            // is HTML-encoded.
            if ((webname != "1") && (webname != null))
            {
                string text = HttpUtility.HtmlEncode(webname);
                Uri uri;
                // Only absolute http or https URLs become links. Other schemes are shown as plain
                // text.
                if (Uri.TryCreate(webname, UriKind.Absolute, out uri) && ((uri.Scheme == Uri.UriSchemeHttp) || (uri.Scheme == Uri.UriSchemeHttps)))
                {
                    return ("<a href='" + HttpUtility.HtmlAttributeEncode(webname) + "' target=_blank>" + text + "</a>");
                }
                return text;
            }
            return "直接输入网址或书签";
        }

        /// <summary>
        /// Writes links for today and the six days before it, newest first. Each link passes the
        /// date in the server's short date format as "d".
        /// </summary>
        public void getweek()
        {
            int num;
            DateTime now = new DateTime();
            TimeSpan diff = new TimeSpan(1, 0, 0, 0);
            now = DateTime.Now;
            for (num = 0; num <= 6; num++)
            {
                base.Response.Write("<a href='?d=" + now.ToShortDateString() + "'>" + now.Month + "月" + now.Day + "日</a>&nbsp;&nbsp;");
                now = now.Subtract(diff);
            }
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.Button1.Click += new EventHandler(this.Button1_Click);
            this.Button2.Click += new EventHandler(this.Button2_Click);
            base.Load += new EventHandler(this.Page_Load);
        }

        /// <summary>
        /// Searches today's sources with the box text as a SQL LIKE pattern, so the user supplies
        /// the wildcards. The result always starts at page 1, and an empty box leaves the list as
        /// it was.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            int num = 0;
            if (this.TextBox1.Text != "")
            {
                num = this.db.SearchValue("select s_furl from t_visitinfo where datediff(day,d_fvisit,getdate())=0 and s_usernumber='" + SqlText(base.Session["s_usernumber"]) + "' and s_furl like '" + SqlText(this.TextBox1.Text) + "' group by s_furl");
                this.Rpt.DataSource = this.db.DsPage("select s_furl from t_visitinfo where datediff(day,d_fvisit,getdate())=0 and s_usernumber='" + SqlText(base.Session["s_usernumber"]) + "' and s_furl like '" + SqlText(this.TextBox1.Text) + "' group by s_furl", 1, 20, num).Tables[0];
                this.Rpt.DataBind();
            }
        }

        /// <summary>
        /// Reloads the page with no query string, which clears the filter and goes back to today.
        /// </summary>
        private void Button2_Click(object sender, EventArgs e)
        {
            base.Response.Write("<script>location.href='manage_come.aspx';</script>");
            base.Response.End();
        }
    }
}

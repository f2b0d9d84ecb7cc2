/*
 * Shows one site owner's referring-URL statistics for a single day, as a paged Repeater of
 * distinct s_furl values from t_visitinfo limited to the session's s_usernumber. Page_Load picks
 * the day (today, or the d query value that getweek's links supply) and binds only on the first
 * request. On postback Page_Load only copies the search text into filter, and Button1_Click then
 * rebinds with a LIKE match over today. getwebname, getnum and getbb each format one referring
 * URL, and getnum and getbb read strD and filter, which Page_Load sets, to choose the day their
 * counts use.
 */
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

    public class manage_come : Page
    {
        protected Repeater Rpt;
        public DataAccess db;
        public string s_title;
        protected TextBox TextBox1;
        protected Button Button1;
        protected Button Button2;
        public PublicMethod pm;
        /// <summary>
        /// Day text taken from the d query value on the first request; empty means today.
        /// </summary>
        public string strD;
        /// <summary>
        /// Search text copied from TextBox1 on postback; when it is not empty, getbb and getnum
        /// count today's visits.
        /// </summary>
        public string filter;

        /// <summary>
        /// Doubles each single quote so the value can go inside a quoted SQL string literal; a null
        /// value becomes an empty string through Convert.ToString.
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
            this.filter = "";
            this.db = new DataAccess();
            // A missing or empty page value means page 1, and 0 is also raised to 1, so ?page=0
            // shows the first 20 rows; any other number passes through unchanged.
            if (Request["page"] != null && Request["page"] != "")
            {
                currentpage = Convert.ToInt32(Request["page"]);
                if (currentpage == 0)
                {
                    currentpage = 1;
                }
            }
            else
            {
                currentpage = 1;
            }
            // Postbacks bind nothing here and leave the rebinding to Button1_Click.
            if (!IsPostBack)
            {
                if (Request["d"] != "" && Request["d"] != null)
                {
                    this.strD = Request["d"];
                    // datediff(day, ...)=0 keeps visits on the same calendar day as strD, and
                    // group by s_furl gives one row per distinct referrer, so the value passed to
                    // DsPage as the total counts referrers, not visits.
                    string sql = "select s_furl from t_visitinfo where datediff(day,d_fvisit,'" + SqlText(this.strD) + "')=0 and s_usernumber='" + SqlText(Session["s_usernumber"]) + "' group by s_furl";
                    totalRecord = this.db.SearchValue(sql);
                    this.Rpt.DataSource = this.db.DsPage(sql, currentpage, 20, totalRecord).Tables[0];
                    this.Rpt.DataBind();
                    // Only this branch sets db.m_param, holding the chosen day as a query fragment
                    // made of &d= and strD.
                    this.db.m_param = "&d=" + this.strD;
                }
                else
                {
                    // Same query with getdate() in place of strD, so the default day is the
                    // server's current date.
                    totalRecord = this.db.SearchValue("select s_furl from t_visitinfo where datediff(day,d_fvisit,getdate())=0 and s_usernumber='" + SqlText(Session["s_usernumber"]) + "' group by s_furl");
                    this.Rpt.DataSource = this.db.DsPage("select s_furl from t_visitinfo where datediff(day,d_fvisit,getdate())=0 and s_usernumber='" + SqlText(Session["s_usernumber"]) + "' group by s_furl", currentpage, 20, totalRecord).Tables[0];
                    this.Rpt.DataBind();
                }
            }
            else
            {
                // Because filter is set here, getbb and getnum switch to the LIKE filter for the
                // rows that Button1_Click binds.
                this.filter = this.TextBox1.Text;
            }
        }

        public string getbb(string webname)
        {
            string allSql;
            string sourceSql;
            if (this.filter == "")
            {
                if (this.strD != "")
                {
                    allSql = "select * from t_visitinfo where datediff(day,d_fvisit,'" + SqlText(this.strD) + "')=0 and s_usernumber='" + SqlText(Session["s_usernumber"]) + "'";
                    sourceSql = "select * from t_visitinfo where datediff(day,d_fvisit,'" + SqlText(this.strD) + "')=0 and s_furl='" + SqlText(webname) + "' and s_usernumber='" + SqlText(Session["s_usernumber"]) + "'";
                }
                else
                {
                    allSql = "select * from t_visitinfo where datediff(day,d_fvisit,getdate())=0 and s_usernumber='" + SqlText(Session["s_usernumber"]) + "'";
                    sourceSql = "select * from t_visitinfo where datediff(day,d_fvisit,getdate())=0 and s_furl='" + SqlText(webname) + "' and s_usernumber='" + SqlText(Session["s_usernumber"]) + "'";
                }
            }
            else
            {
                // With a filter set, both counts use today even if a day was chosen, which matches
                // Button1_Click, since it also searches today only. The filter picks the rows; each
                // row counts its own source.
                allSql = "select * from t_visitinfo where datediff(day,d_fvisit,getdate())=0 and s_usernumber='" + SqlText(Session["s_usernumber"]) + "'";
                sourceSql = "select * from t_visitinfo where datediff(day,d_fvisit,getdate())=0 and s_usernumber='" + SqlText(Session["s_usernumber"]) + "' and s_furl='" + SqlText(webname) + "'";
            }
            // The first count covers all of the owner's visits for the day and the second covers
            // the visits from this referrer alone; both come from the same day choice.
            int allVisits = this.db.SearchValue(allSql);
            int sourceVisits = this.db.SearchValue(sourceSql);
            // sourceVisits*0.1/allVisits*1000 equals the share times 100: for 3 of 12 visits,
            // 0.3/12 is 0.025, and times 1000 gives 25.
            int percent = Convert.ToInt32(((sourceVisits * 0.1) / allVisits) * 1000.0);
            // The same percent sets the width of the background-image cell and the text after it,
            // so 25 draws a bar a quarter wide labelled 25%.
            return "<table cellpadding=0 cellspacing=0 height=20 align=left border=0 width=80%><tr　height=20><td background='images/line.gif' width='" + percent.ToString() + "%'>&nbsp;</td><td class=font12text>&nbsp;" + percent.ToString() + "%</td></tr></table>";
        }

        /// <summary>
        /// Returns the visit count for one referrer, using the same day choice as sourceSql in
        /// getbb; the filter branch and the today branch differ only in the order of their
        /// conditions.
        /// </summary>
        public string getnum(string webname)
        {
            if (this.filter == "")
            {
                if (this.strD != "")
                {
                    return this.db.SearchValue("select * from t_visitinfo where datediff(day,d_fvisit,'" + SqlText(this.strD) + "')=0 and s_furl='" + SqlText(webname) + "' and s_usernumber='" + SqlText(Session["s_usernumber"]) + "'").ToString();
                }
                return this.db.SearchValue("select * from t_visitinfo where datediff(day,d_fvisit,getdate())=0 and s_furl='" + SqlText(webname) + "' and s_usernumber='" + SqlText(Session["s_usernumber"]) + "'").ToString();
            }
            return this.db.SearchValue("select * from t_visitinfo where datediff(day,d_fvisit,getdate())=0 and s_usernumber='" + SqlText(Session["s_usernumber"]) + "' and s_furl='" + SqlText(webname) + "'").ToString();
        }

        public string getwebname(string webname)
        {
            // "1" and null both show the fixed label for direct entry or a bookmark.
            if (webname != "1" && webname != null)
            {
                string text = HttpUtility.HtmlEncode(webname);
                Uri uri;
                // The text is always HTML-encoded, and a link is built only for an absolute http
                // or https URI, so any other scheme or a relative value shows as plain text.
                if (Uri.TryCreate(webname, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                {
                    return "<a href='" + HttpUtility.HtmlAttributeEncode(webname) + "' target=_blank>" + text + "</a>";
                }
                return text;
            }
            return "直接输入网址或书签";
        }

        /// <summary>
        /// Writes seven links straight into the response, today first and then each earlier day;
        /// each link passes its date as d in the server culture's short date format, which
        /// Page_Load then puts into the SQL literal.
        /// </summary>
        public void getweek()
        {
            DateTime day = DateTime.Now;
            TimeSpan oneDay = new TimeSpan(1, 0, 0, 0);
            for (int n = 0; n <= 6; n++)
            {
                Response.Write("<a href='?d=" + day.ToShortDateString() + "'>" + day.Month + "月" + day.Day + "日</a>&nbsp;&nbsp;");
                day = day.Subtract(oneDay);
            }
        }

        /// <summary>
        /// Handlers are wired before base.OnInit, so Page_Load is attached before the Load event
        /// fires.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.Button1.Click += new EventHandler(this.Button1_Click);
            this.Button2.Click += new EventHandler(this.Button2_Click);
            this.Load += new EventHandler(this.Page_Load);
        }

        /// <summary>
        /// Searches today only, whatever day was shown, and always shows page 1; an empty box
        /// leaves the Repeater as it was. The text is used as the LIKE pattern exactly as typed, so
        /// a partial match needs % or _.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            int count = 0;
            if (this.TextBox1.Text != "")
            {
                count = this.db.SearchValue("select s_furl from t_visitinfo where datediff(day,d_fvisit,getdate())=0 and s_usernumber='" + SqlText(Session["s_usernumber"]) + "' and s_furl like '" + SqlText(this.TextBox1.Text) + "' group by s_furl");
                this.Rpt.DataSource = this.db.DsPage("select s_furl from t_visitinfo where datediff(day,d_fvisit,getdate())=0 and s_usernumber='" + SqlText(Session["s_usernumber"]) + "' and s_furl like '" + SqlText(this.TextBox1.Text) + "' group by s_furl", 1, 20, count).Tables[0];
                this.Rpt.DataBind();
            }
        }

        private void Button2_Click(object sender, EventArgs e)
        {
            // Navigates by client script to the bare page URL, which drops d, page and the search
            // text; Response.End stops the rest of the page.
            Response.Write("<script>location.href='manage_come.aspx';</script>");
            Response.End();
        }
    }
}

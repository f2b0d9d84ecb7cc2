/*
 * ASP.NET Web Forms code-behind classes for a members' site. Members view statistics of their
 * visitors, and administrators manage member accounts and fixed text blocks. The login control
 * checks an account and a password hash against t_userinfo, then sets Session["s_account"], plus
 * Session["s_admin"] when the account's i_class is 1. Member pages pass "s_account" to
 * pm.checklogin and admin pages pass "s_admin". Each page creates its own PublicMethod and
 * DataAccess per request, so pages share state only through Session. List pages first get a row
 * count with SearchValue and then fetch one page with DsPage(sql, page, size, count).
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using milador;
using System.Text.RegularExpressions;

namespace sc
{
    /// <summary>
    /// login 的摘要说明。
    /// </summary>
    public class login : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.TextBox TextBox3;
        protected System.Web.UI.WebControls.Button Button2;
        /// <summary>
        /// account and pass are the login form's text boxes. Button1_Click declares locals with the
        /// same names, which shadow these fields, so it reaches the controls through this.account
        /// and this.pass.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox account;
        protected System.Web.UI.WebControls.TextBox pass;
        protected System.Web.UI.WebControls.Button Button1;

        /// <summary>
        /// Page_Load assigns pm before any click handler runs in the page life cycle, so
        /// Button1_Click can use it.
        /// </summary>
        public PublicMethod pm;
        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            this.pm = new PublicMethod();


            // The button's client onclick returns the page script checklogin(). When that returns
            // false the browser cancels the submit, and Button1_Click is not raised.
            Button1.Attributes.Add("onclick", "return checklogin()");
        }

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent has to run here so the Load and Click handlers are attached before
        /// the page raises those events. Without it Page_Load and the button handlers would never
        /// run.
        /// </summary>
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
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        private void Button2_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("reg.aspx");
        }

        /// <summary>
        /// The login takes three queries in order. It counts rows matching both account and hashed
        /// password, then reads i_use with an added i_use=1 condition, then reads i_class under the
        /// same conditions.
        /// </summary>
        private void Button1_Click(object sender, System.EventArgs e)
        {
            string account, pass, class1;
            int intcount = 0;
            // ReplaceToSafeString is applied before hashing, so the hash compared is of the
            // transformed password, not of the raw input.
            account = pm.ReplaceToSafeString(this.account.Text);
            pass = pm.ReplaceToSafeString(this.pass.Text);
            DataAccess db = new DataAccess();

            // The stored password is compared as pm.MD5(pass, 16). manage_admin_cp writes new
            // passwords with the same call, so both places must keep the same hash form.
            intcount = db.SearchValue("select * from t_userinfo where s_password='" + pm.MD5(pass, 16) + "' and s_account='" + account + "'");

            if (intcount >= 1)
            {
                // The query itself requires i_use=1, so only an enabled account can make class1
                // equal "1". Anything else takes the disabled-account branch.
                class1 = db.ExecuteSqlReturnOne("select * from t_userinfo where s_password='" + pm.MD5(pass, 16) + "' and s_account='" + account + "' and i_use=1", "i_use");
                if (class1 != "1")
                {
                    Response.Write("<script>alert('警告：该账号已禁用!');location.href='default.aspx'</script>");
                    // Response.End stops the request here, so none of the session keys below are
                    // set for a disabled account.
                    Response.End();
                }
                Session["s_account"] = account;
                // An i_class value of "1" marks an administrator. Such an account also gets
                // s_admin, the key the admin pages check. Both keys hold the account name.
                if (db.ExecuteSqlReturnOne("select * from t_userinfo where s_password='" + pm.MD5(pass, 16) + "' and s_account='" + account + "' and i_use=1", "i_class") == "1")
                    Session["s_admin"] = account;
                // Session["email"] is given the account name too, not a value read from the table.
                Session["email"] = account;
                Session["date"] = "abcdfdf";
                // Navigation uses a script block followed by Response.End, so nothing after this
                // line is sent.
                Response.Write("<script>location.href='manage_control.aspx'</script>");
                Response.End();

            }
            else
            {
                // Reached when the count is zero: either the account is unknown or the password
                // hash does not match.
                Response.Write("<script>alert('登录失败!');location.href='default.aspx';</script>");
                Response.End();
            }
        }

    }



    ///<summary>
    /// manage 的摘要说明。
    ///</summary>
    public class manage : System.Web.UI.Page
    { 
        /// <summary>
        /// Like the other pages, pm is created fresh in Page_Load on every request.
        /// </summary>
        public PublicMethod pm;
        public string s_title;
      
        #region Web 窗体设计器生成的代码

        protected override void OnInit(EventArgs e)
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

        private void Page_Load(object sender, System.EventArgs e)
        {
            pm = new PublicMethod();
            // The login check runs first, then the title is set, and only then is the exit action
            // handled.
            pm.checklogin("s_account");
            s_title = pm.ChangeTitle("网站系统公告");
           
            string action = Request["action"];
            if (action == "exit")
            {
                // Only s_account is cleared here. The s_admin, email and date keys stay in the
                // session, and manage_admin_menu clears s_admin through its own exit action.
                Session["s_account"] = null;
                Response.Write("<script>location.href='default.aspx'</script>");
                Response.End();
              
            }
        }
    }
    //==================================
    /// <summary>
    /// manage_address 的摘要说明。
    /// </summary>
    public class manage_address : System.Web.UI.Page
    {
        public DataAccess db;
        public string s_title;
        protected System.Web.UI.WebControls.Repeater Rpt;
        public PublicMethod pm;
        /// <summary>
        /// Lists the cities the current user's visitors came from, 20 per page.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            int int_page = 0, cnt = 0;
            // 在此处放置用户代码以初始化页面
            System.Data.DataSet ds = new System.Data.DataSet();
            pm = new PublicMethod();
            pm.checklogin("s_account");
            s_title = pm.ChangeTitle("访问地区统计");

            db = new DataAccess();

            // A missing or empty page parameter, or 0, means page 1. Text that is not a number
            // makes Convert.ToInt32 throw FormatException, and negative numbers pass through
            // unchanged.
            if (System.Object.Equals(Request["page"], null) || Request["page"] == "")
                int_page = 1;
            else
            {
                int_page = Convert.ToInt32(Request["page"]);
                if (int_page == 0)
                    int_page = 1;
            }
            // Gets one row per distinct address id among the visits recorded under
            // Session["s_usernumber"]. SearchValue on it gives the number of those ids.
            string s_sql1 = "select i_dx from t_visitinfo where s_usernumber='" + Session["s_usernumber"] + "' group by i_dx";
            cnt = db.SearchValue(s_sql1);
            // With no visits, the literal "0" replaces the subquery, so the city query filters on
            // id 0.
            if (cnt <= 0)
                s_sql1 = "0";
            // Grouping by city gives one row per city. cnt is reused to hold that row total, which
            // DsPage needs to page through the results.
            string s_sql = "select city from t_address where id in (" + s_sql1 + ") group by city";
            cnt = db.SearchValue(s_sql);
            // Arguments are the page number, 20 rows per page and the total row count. Only the
            // first table of the returned DataSet is bound.
            this.Rpt.DataSource = db.DsPage(s_sql, int_page, 20, cnt).Tables[0];
            Rpt.DataBind();
        }

        #region Web 窗体设计器生成的代码
        protected override void OnInit(EventArgs e)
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

        public string getaddress(string s_dx)
        {
            string s_address = "";

            return s_address.ToString();
        }
        /// <summary>
        /// Counts the user's visits whose address row has city equal to s_dx. Null becomes an empty
        /// string, and single quotes are doubled, so O'Hare is sent as 'O''Hare'.
        /// </summary>
        public string getcount(string s_dx)
        {
            int cnt = 0;
            string s_sql;
            s_sql = "select t_address.city from t_address,t_visitinfo where t_visitinfo.i_dx=t_address.id and t_visitinfo.s_usernumber='" + Session["s_usernumber"] + "' and t_address.city='" + (s_dx ?? "").Replace("'", "''") + "'";
            cnt = db.SearchValue(s_sql);
            return cnt.ToString();
        }


        public string getbb(string s_dx)
        {
            int cnt_all = 0, cnt_query = 0;
            // Unlike the list query in Page_Load this has no GROUP BY, so it counts every visit
            // row of the user, not distinct addresses.
            string s_sql1 = "select i_dx from t_visitinfo where s_usernumber='" + Session["s_usernumber"] + "'";//总数
            string s_sql2;
            int int1;
            double int4 = 0;
            s_sql2 = "select t_address.city from t_address,t_visitinfo where t_visitinfo.i_dx=t_address.id and t_visitinfo.s_usernumber='" + Session["s_usernumber"] + "' and t_address.city='" + (s_dx ?? "").Replace("'", "''") + "'";
            cnt_query = db.SearchValue(s_sql2);
            cnt_all = db.SearchValue(s_sql1);
            int1 = 0;
            // The formula is cnt_query / cnt_all * 100. For 3 of 12 visits it gives 0.3 / 12 *
            // 1000 = 25. If cnt_all is 0 the result is NaN or infinity, and Convert.ToInt32 then
            // throws OverflowException.
            int4 = ((double)cnt_query * 0.1) / (double)cnt_all * (double)1000;
            // Convert.ToInt32 rounds halves to the even number, so 12.5 becomes 12 and 13.5
            // becomes 14.
            int1 = Convert.ToInt32(int4);
            // Returns a one-row HTML table: a bar cell whose width is the percentage, then the
            // percentage as text.
            return "<table cellpadding=0 cellspacing=0 height=20 align=left border=0 width=80%><tr height=20><td background='images/line.gif' width='" + int1.ToString() + "%'></td><td class=font12text>" + int1.ToString() + "%</td></tr></table>";

        }
    }

    //==================================管理员管理区
    ///<summary>
    /// manage_admin 的摘要说明。
    ///</summary>
    public class manage_admin : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Repeater Repeater1;
        public string s_title;
        public PublicMethod pm;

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

        /// <summary>
        /// An admin-only landing page: it runs the s_admin check and sets the title, nothing more.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            pm = new PublicMethod();
            pm.checklogin("s_admin");
            s_title = pm.ChangeTitle("管理平台");
        }
    }
    /// <summary>
    /// manage_admin_cp 的摘要说明。
    /// </summary>
    public class manage_admin_cp : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.TextBox oldpass;
        protected System.Web.UI.WebControls.TextBox newpass1;
        protected System.Web.UI.WebControls.TextBox newpass2;
        public DataAccess db;
        public string s_title;
        public PublicMethod pm;

        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            db = new DataAccess();
            pm = new PublicMethod();
            pm.checklogin("s_admin");
            s_title = pm.ChangeTitle("修改密码");

            // The button's client onclick returns the page script checkall(). A false result
            // cancels the postback before Button1_Click runs.
            Button1.Attributes.Add("onclick", "return checkall();");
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
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        /// <summary>
        /// Three checks run in order, and each failure ends the response. Session["s_admin"] must
        /// name an i_class=1 account, then the old password's hash must match. Only after both does
        /// the new password get written.
        /// </summary>
        private void Button1_Click(object sender, System.EventArgs e)
        {
            int cnt = 0;
            cnt = db.SearchValue("select * from t_userinfo where s_account='" + Session["s_admin"] + "' and i_class=1");
            if (cnt <= 0)
            {
                Response.Write("<script>alert('请先登录系统!');location.href='default.aspx';</script>");
                Response.End();
            }
            cnt = 0;
            // The old password is hashed with pm.MD5(…, 16) directly from the text box, without
            // ReplaceToSafeString.
            cnt = db.SearchValue("select * from t_userinfo where s_account='" + Session["s_admin"] + "' and s_password='" + pm.MD5(oldpass.Text, 16) + "' and i_class=1");
            if (cnt <= 0)
            {
                Response.Write("<script>alert('密码出错!');location.href='manage_admin_cp.aspx'</script>");
                Response.End();
            }
            // An empty first new-password box skips the update, but the completion message below
            // is still shown.
            if (newpass1.Text != "")
            {
                // The update is keyed only by account name and stores the same MD5(…, 16) form
                // that the login compares.
                db.ExecuteSql("update t_userinfo set s_password='" + pm.MD5(newpass1.Text, 16) + "' where s_account='" + Session["s_admin"] + "'");
            }
            Response.Write("<script>alert('更新完成!');location.href='manage_admin_cp.aspx'</script>");
            Response.End();
        }
    }
    /// <summary>
    /// manage_admin_menu 的摘要说明。
    /// </summary>
    public class manage_admin_menu : System.Web.UI.UserControl
    {
        /// <summary>
        /// As a user control this reads the hosting page's request, so ?action=exit logs out the
        /// administrator on any page that embeds the menu.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            string action = "";
            action = Request["action"];
            if (action == "exit")
            {
                // Only s_admin is cleared; s_account is left in the session.
                Session["s_admin"] = null;
                Response.Write("<script>location.href='default.aspx'</script>");
                Response.End();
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
    /// <summary>
    /// manage_admin_news 的摘要说明。
    /// </summary>
    public class manage_admin_news : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.TextBox txtcaption;
        protected System.Web.UI.WebControls.DropDownList dd1;
        public DataAccess db;
        public string s_title;
        public string s_content;
        public PublicMethod pm;
        /// <summary>
        /// s_dd holds the selected text category as a digit string. Page_Load fills it, and
        /// Button1_Click reuses it in the same request.
        /// </summary>
        public string s_dd;
        private void Page_Load(object sender, System.EventArgs e)
        {

            // 在此处放置用户代码以初始化页面
            db = new DataAccess();
            pm = new PublicMethod();
            pm.checklogin("s_admin");
            s_title = pm.ChangeTitle("公告管理");

            int int_count = 0;
            // On postback the list items added on the first request come back from view state, and
            // the selection is read from them.
            if (IsPostBack)
            {
                s_dd = dd1.SelectedValue;
                // The digits-only check keeps s_dd numeric. It is placed unquoted into the i_class
                // conditions below, and anything else falls back to "1".
                if (s_dd == null || !Regex.IsMatch(s_dd, "^[0-9]+$"))
                    s_dd = "1";
            }
            else
            {
                // Nine fixed categories with values "1" to "9". Each maps to at most one t_text
                // row through i_class.
                ListItem item = new ListItem("增值服务", "1");
                dd1.Items.Add(item);
                item = new ListItem("版权信息", "2");
                dd1.Items.Add(item);
                item = new ListItem("常见问题", "3");
                dd1.Items.Add(item);
                item = new ListItem("意见投诉", "4");
                dd1.Items.Add(item);
                item = new ListItem("联系我们", "5");
                dd1.Items.Add(item);
                item = new ListItem("会员控制中心公告", "6");
                dd1.Items.Add(item);
                item = new ListItem("登录帮助", "7");
                dd1.Items.Add(item);
                item = new ListItem("广告内容(底部)", "8");
                dd1.Items.Add(item);
                item = new ListItem("系统功能演示", "9");
                dd1.Items.Add(item);
                // On a first request the category comes from ?dd1=, which Button1_Click's redirect
                // supplies. Setting SelectedValue to a digit string that is not in the list, such
                // as "12", throws ArgumentOutOfRangeException.
                s_dd = Request["dd1"];
                if (s_dd == "" || s_dd == null || !Regex.IsMatch(s_dd, "^[0-9]+$"))
                    s_dd = "1";
                else
                    dd1.SelectedValue = s_dd;
            }
            // The first query quotes the i_class value and the second does not, so both rely on
            // s_dd being digits only.
            int_count = db.SearchValue("select * from t_text where i_class='" + s_dd + "'");
            if (int_count >= 1)
                s_content = db.ExecuteSqlReturnOne("select m_text from t_text where i_class=" + s_dd, "m_text");
            else
                s_content = "";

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
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        /// <summary>
        /// On a postback Click runs after Page_Load, so s_dd already holds the checked selection
        /// here.
        /// </summary>
        private void Button1_Click(object sender, System.EventArgs e)
        {
            int int_ppd = 0;
            // The content is read from the form field named content1 by name, not from a server
            // control.
            string content = Request["content1"];
            string cpt = pm.ReplaceToSafeString(content);
            // Null becomes an empty string and single quotes are doubled for the SQL literal.
            string content_sql = (content ?? "").Replace("'", "''");
            int_ppd = db.SearchValue("select * from t_text where i_class=" + s_dd);

            // Updates the category's row if one exists, otherwise inserts it, which keeps one
            // t_text row per i_class.
            if (int_ppd >= 1)
                db.ExecuteSql("update t_text set m_text='" + content_sql + "' where i_class=" + s_dd);
            else
                db.ExecuteSql("insert into t_text(m_text,i_class) values ('" + content_sql + "'," + s_dd + ")");

            // The redirect carries dd1, so the reloaded page shows the category that was just
            // saved.
            Response.Write("<script>alert('保存完成!');location.href='manage_admin_news.aspx?dd1=" + s_dd + "';</script>");
            Response.End();

        }

        private void dd1_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }
    }
    /// <summary>
    /// manage_admin_user 的摘要说明。
    /// </summary>
    public class manage_admin_user : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Repeater rptlist;
        public DataAccess db;
        public string s_title;

        public PublicMethod pm;
        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            db = new DataAccess();
            pm = new PublicMethod();
            pm.checklogin("s_admin");
            s_title = pm.ChangeTitle("会员管理");

            // The setuse, del and list actions run only on a GET. A postback from Button4 skips
            // this block entirely.
            if (!(IsPostBack))
            {
                string action = Request["action"];
                string id = Request["idid"];
                string use;
                string url;




                if (action == "setuse")
                {
                    use = Request["use"];
                    url = Request["url"];
                    // id must be a comma list of digits such as "3,7,12", because it goes straight
                    // into an IN list. Empty, missing or other text becomes "0".
                    if (id == "" || id == null)
                        id = "0";
                    else if (!Regex.IsMatch(id, "^[0-9]+(,[0-9]+)*$"))
                        id = "0";
                    // Only use values "1" and "0" change i_use. Any other value skips the update,
                    // but the success message is still shown.
                    if (use == "1")
                        db.ExecuteSql("update t_userinfo set i_use=1 where id in (" + id + ")");
                    else if (use == "0")
                        db.ExecuteSql("update t_userinfo set i_use=0 where id in (" + id + ")");

                    // Only a page of this folder; its text is encoded for the script string.
                    if (url == null || !Regex.IsMatch(url, "^[A-Za-z_]+\\.aspx"))
                        url = "manage_admin_user.aspx";
                    // The url parameter cannot carry a raw &, so * stands for it:
                    // "manage_admin_user.aspx?page=2*action=search" becomes
                    // "…?page=2&action=search". The regex has no end anchor, so such query text is
                    // allowed after .aspx.
                    url = url.Replace("*", "&");

                    // JavaScriptStringEncode escapes the URL for use inside the single-quoted
                    // script string.
                    Response.Write("<script>alert('设置成功!');location.href='" + HttpUtility.JavaScriptStringEncode(url) + "';</script>");

                    Response.End();
                }

                if (action == "del")
                {

                    if (id == "" || id == null)
                        id = "0";
                    else if (!Regex.IsMatch(id, "^[0-9]+(,[0-9]+)*$"))
                        id = "0";
                    // Deletes every listed id. With the fallback "0", the condition becomes id in
                    // (0).
                    db.ExecuteSql("delete from t_userinfo where id in (" + id + ")");

                    Response.Write("<script>alert('删除成功!');location.href='manage_admin_user.aspx';</script>");

                    Response.End();

                }
                int int_count = 0;
                int int_page = 1;
                if (Request["page"] == "" || Request["page"] == null)
                    int_page = 1;
                else
                {
                    int_page = Convert.ToInt32(Request["page"]);
                    if (int_page == 0)
                        int_page = 1;
                }
                // The search matches accounts containing s_value. Quotes are doubled, but % and _
                // in the input still act as LIKE wildcards.
                if (action == "search")
                {

                    string s_value = Request["s_value"];
                    string s_value_sql = (s_value ?? "").Replace("'", "''");
                    int_count = db.SearchValue("select * from t_userinfo where s_account like '%" + s_value_sql + "%' and  i_class<>1 order by id desc");
                    rptlist.DataSource = db.DsPage("select * from t_userinfo where s_account like '%" + s_value_sql + "%' and i_class<>1 order by id desc", int_page, 25, int_count).Tables[0];
                    // m_action and m_param are given the search action and the raw s_value under
                    // the same name this request reads.
                    db.m_action = "search";
                    db.m_param = "&s_value=" + s_value;
                }
                else
                {
                    // The i_class<>1 condition keeps administrator accounts out of the list. The
                    // list shows 25 rows per page, newest id first.
                    int_count = db.SearchValue("select * from t_userinfo where i_class<>1 order by id desc");
                    rptlist.DataSource = db.DsPage("select * from t_userinfo where i_class<>1 order by id desc", int_page, 25, int_count).Tables[0];
                }

                rptlist.DataBind();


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
            this.Button4.Click += new System.EventHandler(this.Button4_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.Button Button3;
        protected System.Web.UI.WebControls.TextBox TextBox1;

        protected System.Web.UI.WebControls.Button Button4;
        /// <summary>
        /// Page_Load binds nothing on a postback, so this handler clears the repeater and then, if
        /// search text is given, binds page 1 of the matching accounts. Empty text leaves the list
        /// empty.
        /// </summary>
        private void Button4_Click(object sender, EventArgs e)
        {

            rptlist.DataSource = null;
            rptlist.DataBind();

            if (TextBox1.Text != "")
            {
                int int_count = 0;

                // The count query and the page query use the same condition, so the total passed
                // to DsPage matches the rows it pages over.
                int_count = db.SearchValue("select * from t_userinfo where i_class<>1 and s_account like '%" + TextBox1.Text.Replace("'", "''") + "%' order by id desc");
                rptlist.DataSource = db.DsPage("select * from t_userinfo where i_class<>1 and s_account like '%" + TextBox1.Text.Replace("'", "''") + "%' order by id desc", 1, 25, int_count).Tables[0];
                rptlist.DataBind();
                db.m_action = "search";
                db.m_param = "&s_value=" + TextBox1.Text;
            }
        }

    }
    //==================================
    /// <summary>
    /// manage_Alexa 的摘要说明。
    /// </summary>
    public class manage_Alexa : System.Web.UI.Page
    {
        public string s_title;
        public PublicMethod pm;
        /// <summary>
        /// Runs only the member login check and sets the title.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            this.pm = new PublicMethod();

            pm.checklogin("s_account");
            this.s_title = pm.ChangeTitle("Alexa统计走势图");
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
    /// <summary>
    /// manage_area 的摘要说明。
    /// </summary>
    public class manage_area : System.Web.UI.Page
    {
        public DataAccess db;
        public string s_title;

        protected System.Web.UI.WebControls.Repeater Rpt;
        public PublicMethod pm;
        /// <summary>
        /// Groups the user's visit addresses by the first two characters of the city and keeps the
        /// prefixes that match the first two characters of some t_area caption.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            System.Data.DataSet ds = new System.Data.DataSet();
            this.pm = new PublicMethod();
            pm.checklogin("s_account");
            this.s_title = pm.ChangeTitle("省份统计");

            string s_sql1 = "select i_dx from t_visitinfo where s_usernumber='" + Session["s_usernumber"] + "' group by i_dx";//访问城市
            // t_area is joined only through left(city,2)=left(txtCaption,2), so each row of the
            // result is one distinct two-character prefix.
            string s_sql = "select left(city,2) as ct from t_address,t_area where t_address.id in (" + s_sql1 + ") and left(city,2)=left(txtCaption,2) group by left(city,2)";

            db = new DataAccess();

            //计数总数
            if (db.SearchValue(s_sql1) >= 1)
            {
                // Page 1 with 40 rows and a fixed total of 40, so at most the first 40 prefixes
                // are bound.
                this.Rpt.DataSource = db.DsPage(s_sql, 1, 40, 40).Tables[0];
                Rpt.DataBind();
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


        /// <summary>
        /// Turns a two-character prefix back into a display name. The four listed names get 市
        /// appended, 黑龙 and 内蒙 are completed to full names, and every other prefix gets 省 appended.
        /// </summary>
        public string getDD(string s_value)
        {
            if (s_value == "北京" || s_value == "上海" || s_value == "天津" || s_value == "重庆")
                return s_value + "市";
            else if (s_value == "黑龙")
                return "黑龙江";
            else if (s_value == "内蒙")
                return "内蒙古";
            else
                return s_value + "省";

        }

        /// <summary>
        /// 计算记录数
        /// </summary>
        /// <param name="s_value"></param>
        /// <returns></returns>
        public string getnum(string s_value)
        {

            // LIKE '%…%' matches cities containing the prefix anywhere, not only at the start.
            // Null becomes an empty string, which matches every city.
            string _sql = "select id from t_address where city like '%" + (s_value ?? "").Replace("'", "''") + "%'";  //所有记录

            string _sql1 = "Select count(*) as num from t_visitinfo where i_dx in (" + _sql + ") and s_usernumber='" + this.Session["s_usernumber"] + "'";

            // Returns the user's visit count to those addresses as text.
            return db.ExecuteSqlReturnOne(_sql1, "num").ToString();
        }


        /// <summary>
        /// 图形比
        /// </summary>
        /// <param name="s_value"></param>
        /// <returns></returns>
        public string getbb(string s_value)
        {
            //计算总数
            string _sql = "select id from t_address where city like '%" + (s_value ?? "").Replace("'", "''") + "%'";  //所有记录
            string _sql1 = "Select count(*) as num from t_visitinfo where i_dx in (" + _sql + ") and s_usernumber='" + this.Session["s_usernumber"] + "'";
            // Lists every address id whose city prefix matches any t_area caption. _sql3 counts
            // the user's visits to all of them, which is the denominator of the bar.
            string _sql2 = "select t_address.id from t_address,t_area where left(txtcaption,2)=left(city,2)";
            string _sql3 = "Select count(*) as num from t_visitinfo where i_dx in (" + _sql2 + ") and s_usernumber='" + this.Session["s_usernumber"] + "'";
            int int_count = Convert.ToInt32(db.ExecuteSqlReturnOne(_sql3, "num"));
            int int_value = Convert.ToInt32(db.ExecuteSqlReturnOne(_sql1, "num"));
            int w_value = 0;
            // This is int_value / int_count * 100. For 8 of 40 visits it gives 0.8 / 40 * 1000 =
            // 20. A zero int_count gives NaN or infinity, and Convert.ToInt32 throws
            // OverflowException.
            double w_value1 = (double)int_value * 0.1 / int_count * 1000;
            w_value = Convert.ToInt32(w_value1);
            // Same bar markup as manage_address.getbb: the bar width and the label both come from
            // the rounded percentage.
            return "<table cellpadding=0 cellspacing=0 height=20 align=left border=0 width=80%><tr height=20><td background='images/line.gif' width='" + w_value.ToString() + "%'></td><td class=font12text>" + w_value.ToString() + "%</td></tr></table>";
        }
    }
    /// <summary>
    /// manage_bottom 的摘要说明。
    /// </summary>
    public class manage_bottom : System.Web.UI.UserControl
    {
        public PublicMethod pm;
        /// <summary>
        /// Only creates pm; the control has no other server logic.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            this.pm = new PublicMethod();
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
    //============================
    /// <summary>
    /// manage_carea 的摘要说明。
    /// </summary>
    public class manage_carea : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Repeater Rpt;
        public DataAccess db;
        public string s_title;

        public PublicMethod pm;
        /// <summary>
        /// Lists the user's visits from one calendar day, 20 per page, newest id first. The day is
        /// today by default, or the one given in ?d=.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            this.pm = new PublicMethod();
            pm.checklogin("s_account");
            this.s_title = pm.ChangeTitle("C段IP地址分析");


            int int_page = 1;
            int int_count = 0;
            // Page parsing works as on the other list pages: missing, empty or 0 means page 1, and
            // non-numeric text throws FormatException.
            if (System.Object.Equals(Request["page"], null) || Request["page"] == "")
                int_page = 1;
            else
            {
                int_page = Convert.ToInt32(Request["page"]);
                if (int_page == 0)
                    int_page = 1;
            }
            db = new DataAccess();
            if (Request["d"] != "" && Request["d"] != null)
            {
                string d = Request["d"];
                // Quotes are doubled for the SQL literal, and the raw value is kept for the paging
                // parameter. SQL Server must be able to parse the string as a date.
                string d_sql = d.Replace("'", "''");

                // DATEDIFF(day, …)=0 keeps visits on the same calendar day as d, whatever their
                // time of day.
                int_count = db.SearchValue("select id from t_visitinfo where datediff(day,d_lvisit,'" + d_sql + "')=0 and s_usernumber='" + Session["s_usernumber"] + "' order by id desc");
                this.Rpt.DataSource = db.DsPage("select * from t_visitinfo where datediff(day,d_lvisit,'" + d_sql + "')=0 and s_usernumber='" + Session["s_usernumber"] + "' order by id desc", int_page, 20, int_count).Tables[0];
                db.m_action = "np";
                db.m_param = "&d=" + d;
            }
            else
            {
                // Without d, the comparison uses getdate(), the database server's current day.
                int_count = db.SearchValue("select id from t_visitinfo where datediff(day,d_lvisit,getdate())=0 and s_usernumber='" + Session["s_usernumber"] + "' order by id desc");
                this.Rpt.DataSource = db.DsPage("select * from t_visitinfo where datediff(day,d_lvisit,getdate())=0 and s_usernumber='" + Session["s_usernumber"] + "' order by id desc", int_page, 20, int_count).Tables[0];
            }
            Rpt.DataBind();
        }
        /// <summary>
        /// Writes seven links, one for today and one for each of the six days before. Each link's d
        /// parameter is in ToShortDateString form, which follows the web server's culture.
        /// </summary>
        public void getweek()
        {
            System.DateTime currentdatetime;
            currentdatetime = new System.DateTime();
            System.TimeSpan oneday = new TimeSpan(1, 0, 0, 0);
            currentdatetime = System.DateTime.Now;
            for (int n = 0; n <= 6; n++)
            {
                Response.Write("<a href='?d=" + currentdatetime.ToShortDateString() + "'>" + currentdatetime.Month + "月" + currentdatetime.Day + "日</a>&nbsp;&nbsp;");
                // Subtracting one whole day each pass keeps the time of day unchanged while the
                // date steps back.
                currentdatetime = currentdatetime.Subtract(oneday);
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

/*
 * Exercises the mall back office through the JSON service pages under /mcscriptmanageservices and
 * through the admin and Account WebForms pages. Most tests run one cycle: add a record through a
 * service page, read its new id with site.Sql, list it, update it, load it, delete it, and check
 * that loading the deleted id returns {"success":true,"data":{}}. Svc is the plain POST for
 * service pages; Form performs a WebForms postback by fetching the page first so its hidden fields
 * go along with the post. Answers are compared as raw strings, so key order and quoting in the
 * JSON matter.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Site.Tests
{
    /// <summary>The Mall's admin pages (ManageMC3System), JSON service pages (MCScriptManageServices) and Account pages.</summary>
    [Collection("site")]
    public class MallAdminTests
    {
        private readonly SiteFixture site;
        public MallAdminTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// Posts the name/value pairs as given to /mcscriptmanageservices/&lt;page&gt;.aspx and
        /// returns the response body.
        /// </summary>
        private static string Svc(Client c, string page, params string[] nameValues)
        {
            return c.Post("/mcscriptmanageservices/" + page + ".aspx", nameValues);
        }

        /// <summary>Posts a WebForms page as a browser does: its hidden fields plus the named fields (matched by the end of their names).</summary>
        private static string Form(Client c, string path, params string[] suffixValues)
        {
            // The page is fetched first so the hidden fields WebForms renders, such as view state,
            // can be posted back alongside the new values.
            string page = c.Get(path);
            // The pattern matches only hidden inputs written with type, name, id and value in that
            // order; values are HTML-decoded so the raw text is posted back.
            Dictionary<string, string> form = Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\"").Cast<Match>()
                .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
            // Each pair picks the first name attribute on the page that ends with the suffix, so
            // "$UserName" finds the control's full generated name; a suffix that matches nothing
            // makes First throw, and one that matches a hidden field overwrites it, as
            // __EVENTTARGET does.
            for (int i = 0; i < suffixValues.Length; i += 2)
                form[Regex.Matches(page, "name=\"([^\"]*)\"").Cast<Match>().Select(m => m.Groups[1].Value).First(n => n.EndsWith(suffixValues[i]))] = suffixValues[i + 1];
            // Flattens the dictionary back into name, value, name, value order for Client.Post.
            return c.Post(path, form.SelectMany(f => new[] { f.Key, f.Value }).ToArray());
        }

        [Fact]
        public void AdminLogin_IndexLogoutAndMenu()
        {
            Client c = new Client(site);
            Assert.Contains("/mcscriptmanageservices/checklogin.aspx", c.Get("/managemc3system/login.aspx"));
            // Without a session each of these admin pages redirects to the login page.
            foreach (string p in new[] { "index", "homepage", "pub", "sms", "link", "userinfo" })
            {
                c.Get("/managemc3system/" + p + ".aspx");
                Assert.EndsWith("/managemc3system/login.aspx", c.Location.AbsolutePath);
            }
            // checklogin answers 0 for a wrong password and 1 on success; the successful call also
            // signs this client in, since index.aspx is then served.
            Assert.Equal("0", Svc(c, "checklogin", "username", "admin", "userpwd", "bad"));
            Assert.Equal("1", Svc(c, "checklogin", "username", "admin", "userpwd", "admin"));
            Assert.Contains("/managemc3system/homepage.aspx", c.Get("/managemc3system/index.aspx"));
            // The menu service returns its nodes as JSON text entries.
            Assert.Contains("\"text\":\"后台首页\"", Svc(c, "dtree"));
            c.Get("/managemc3system/logout.aspx");
            c.Get("/managemc3system/index.aspx");
            Assert.EndsWith("/managemc3system/login.aspx", c.Location.AbsolutePath);
        }

        [Fact]
        public void AdminUsers_AddListLoadUpdateDelete()
        {
            Client c = new Client(site);
            // Add and update services answer the literal {success:'true'}, unlike the
            // {"success":true,...} form the load services use.
            Assert.Equal("{success:'true'}", Svc(c, "adduserinfo", "userid", "ops", "username", "运营", "userpwd", "p1", "userstate", "1", "roleid", "1"));
            string id = site.Sql("select id from tb_mc_admin where userid='ops'");
            Assert.Contains("\"userName\":\"运营\"", Svc(c, "userinfo", "start", "0", "limit", "10"));
            // The update identifies the row by id and changes name and password; the later
            // checklogin proves the new password is stored.
            Assert.Equal("{success:'true'}", Svc(c, "updateuserinfo", "userid", "ops", "username", "运营2", "userpwd", "p2", "userstate", "1", "roleid", "1", "id", id));
            Assert.Contains("\"userName\":\"运营2\"", Svc(c, "loaduserinfo", "loginid", id));
            Assert.Equal("1", Svc(c, "checklogin", "username", "运营2", "userpwd", "p2"));
            Assert.Equal("{success:'true'}", Svc(c, "deleteuserinfo", "userinfo", id));
            Assert.Equal("{\"success\":true,\"data\":{}}", Svc(c, "loaduserinfo", "loginid", id));
        }

        [Fact]
        public void Classes_AddListUpdateDelete()
        {
            Client c = new Client(site);
            Assert.Equal("{success:'true'}", Svc(c, "addclassinfo", "ClassName", "鞋子", "ParentId", "1", "Intro", "i"));
            string id = site.Sql("select id from tb_mc_class where classname='鞋子'");
            // ├─├─ is the tree prefix shown for a class under class 1; the same prefix appears in
            // all three class listings.
            Assert.Contains("├─├─鞋子", Svc(c, "classinfo", "start", "0", "limit", "20"));
            Assert.Contains("├─├─鞋子", Svc(c, "classinfobypid", "id", "1"));
            Assert.Contains("├─├─鞋子", Svc(c, "classinfoproduct"));
            // Article classes are listed by parent id; the listing for 102 must include 购物流程.
            Assert.Contains("购物流程", Svc(c, "articleclassinfobypid", "id", "102"));
            Assert.Equal("{success:'true'}", Svc(c, "updateclassinfo", "ClassName", "女鞋", "ParentId", "1", "Intro", "i", "id", id));
            Assert.Contains("\"ClassName\":\"女鞋\"", Svc(c, "loadclassinfo", "id", id));
            // The new class's stored depth must be one more than its parent's.
            Assert.Equal(site.Sql("select depth+1 from tb_mc_class where id=1"), site.Sql("select depth from tb_mc_class where id=" + id));
            Assert.Equal("{success:'true'}", Svc(c, "deleteclassinfo", "id", id));
            Assert.Equal("{\"success\":true,\"data\":{}}", Svc(c, "loadclassinfo", "id", id));
        }

        [Fact]
        public void Products_AddListUpdateDelete()
        {
            Client c = new Client(site);
            // Fields shared by add and update; name, price and, for update, ID are appended per
            // call.
            string[] fields = { "ClassId", "2", "State", "1", "Stock", "5", "Brand", "1", "Img_Logo", "/l.jpg", "Img_Big", ",/b.jpg", "Intro", "i", "Content", "c", "ClickCount", "0", "BuyCount", "0", "UserName", "0", "Point", "1", "Url", "", "IntroMore", "m" };
            Assert.Equal("{success:'true'}", Svc(c, "addproduct", fields.Concat(new[] { "ProductName", "运动鞋", "Price", "299" }).ToArray()));
            string id = site.Sql("select id from tb_mc_product where productname='运动鞋'");
            Assert.Contains("\"ProductName\":\"运动鞋\"", Svc(c, "allclassinfo", "start", "0", "limit", "10"));
            Assert.Equal("{success:'true'}", Svc(c, "updateproduct", fields.Concat(new[] { "ID", id, "ProductName", "跑鞋", "Price", "199.5" }).ToArray()));
            // Price 199.5 comes back as the string "199.5", and these three keys must appear in
            // this order.
            Assert.Contains("\"ProductName\":\"跑鞋\",\"ClassId\":\"2\",\"Price\":\"199.5\"", Svc(c, "getproduct", "id", id));
            Assert.Equal("{success:'true'}", Svc(c, "delproduct", "id", id));
            // site.Sql returns an empty string when no row matches, which shows the row is gone.
            Assert.Equal("", site.Sql("select id from tb_mc_product where id=" + id));
        }

        [Fact]
        public void Brands_AddListUpdateDelete()
        {
            Client c = new Client(site);
            Assert.Equal("{success:'true'}", Svc(c, "addbrand", "Name", "耐克", "Content", "c", "Img_Logo", "/a.jpg", "Img_LogoB", "/b.jpg", "Intro", "i"));
            string id = site.Sql("select id from tb_mc_brand where name='耐克'");
            Assert.Contains("\"Name\":\"耐克\"", Svc(c, "allbrand", "start", "0", "limit", "10"));
            Assert.Contains("\"ClassName\":\"耐克\"", Svc(c, "brandinfoproduct"));
            Assert.Equal("{success:'true'}", Svc(c, "updatebrand", "id", id, "Name", "阿迪", "Content", "c", "Img_Logo", "/a.jpg", "Img_LogoB", "/b.jpg", "Intro", "i"));
            Assert.Contains("\"Name\":\"阿迪\"", Svc(c, "getbrandbyid", "id", id));
            Assert.Equal("{success:'true'}", Svc(c, "delbrand", "id", id));
            Assert.Equal("{\"success\":true,\"data\":{}}", Svc(c, "getbrandbyid", "id", id));
        }

        [Fact]
        public void Orders_ListDetailsUpdateDelete()
        {
            Client c = new Client(site);
            // An order is made through the .aspx storefront so there is one to manage; the
            // <b>红</b> option checks encoding in the admin detail view.
            c.Post("/cart/buy.aspx", "id", "1", "count", "2", "yansecm", "\"<b>红</b>\" \"L\"");
            c.Post("/order/order_login.aspx", "ctl00_MainPlace_txtCustomerName", "张三", "ctl00_MainPlace_txtCellphone1", "13900000000", "ctl00_MainPlace_txtPostCode1", "100000", "ctl00_MainPlace_cmbProvince", "北京", "ctl00_MainPlace_cmbCity", "北京", "ctl00_MainPlace_txtAddress", "路1号");
            c.Post("/order/order_ship.aspx", "post", "1", "ctl00_MainPlace_ddl_SendTime_SendTime", "不限", "memo_text", "m");
            c.Post("/order/order_check.aspx", "payid", "web", "linbank", "1");
            c.Post("/order/order_end.aspx");
            // max(id) is taken as the order just made, which holds while no other order is
            // inserted in between.
            string id = site.Sql("select max(id) from tb_mc_order");
            Assert.Contains("\"RecAddress\":\"北京北京路1号\"", Svc(c, "allorderinfo", "start", "0", "limit", "10"));
            // The detail service returns HTML table rows, with the option encoded and a link to
            // the MVC product page.
            Assert.Contains("<a href='/index/views?productid=1'>男士衬衫</a></td><td>&lt;b&gt;红&lt;/b&gt;</td><td>L</td><td>99</td><td>2</td>", Svc(c, "getordermoreinfo", "id", id));
            // The update sends every order field; the new RecName and RecAddress replace the
            // checkout values.
            Assert.Equal("{success:'true'}", Svc(c, "updateorderinfo", "ID", id, "OrderNum", "N1", "UserId", "1", "OrderTime", "2026-01-02 10:00:00", "State", "2", "Price", "198", "Point", "20", "Paytype", "1",
                "RecName", "李四", "RecAddress", "上海", "RecZip", "200000", "RecTel", "", "RecMobile", "139", "RecArieid", "0", "Intro", "", "EmsType", "1", "EmsState", "1", "EmsNo", "SF1", "EmsIntro", "已发货"));
            Assert.Contains("\"RecName\":\"李四\",\"RecAddress\":\"上海\"", Svc(c, "getordersbyid", "id", id));
            Assert.Equal("{success:'true'}", Svc(c, "delorderinfo", "id", id));
            Assert.Equal("", site.Sql("select id from tb_mc_order where id=" + id));
        }

        [Fact]
        public void PaymentAndShipping_AddListUpdateDelete()
        {
            Client c = new Client(site);
            Assert.Equal("{success:'true'}", Svc(c, "addpay", "Name", "微信", "PayUserName", "u", "PayPass", "p", "PayKey", "k", "PayKeyMore", "m", "Intro", "i", "Flag", "0"));
            string id = site.Sql("select id from tb_mc_pay where name='微信'");
            Assert.Contains("\"Name\":\"微信\"", Svc(c, "allpay", "start", "0", "limit", "10"));
            Assert.Equal("{success:'true'}", Svc(c, "updatapay", "id", id, "Name", "支付宝", "PayUserName", "u", "PayPass", "p", "PayKey", "k", "PayKeyMore", "m", "Intro", "i", "Flag", "0"));
            Assert.Contains("\"Name\":\"支付宝\"", Svc(c, "getpaybyid", "id", id));
            Assert.Equal("{success:'true'}", Svc(c, "delpay", "id", id));
            Assert.Equal("{\"success\":true,\"data\":{}}", Svc(c, "getpaybyid", "id", id));

            // Shipping methods follow the same cycle on tb_mc_ems; the update sends no Flag.
            Assert.Equal("{success:'true'}", Svc(c, "addship", "Name", "顺丰", "Price", "20", "Intro", "i", "Flag", "0"));
            id = site.Sql("select id from tb_mc_ems where name='顺丰'");
            Assert.Contains("\"Name\":\"顺丰\"", Svc(c, "allship", "start", "0", "limit", "10"));
            Assert.Equal("{success:'true'}", Svc(c, "updateship", "id", id, "Name", "圆通", "Price", "12.5", "Intro", "i"));
            // Price 12.5 comes back as a string, right after Name.
            Assert.Contains("\"Name\":\"圆通\",\"Price\":\"12.5\"", Svc(c, "getshipbyid", "id", id));
            Assert.Equal("{success:'true'}", Svc(c, "delship", "id", id));
            Assert.Equal("{\"success\":true,\"data\":{}}", Svc(c, "getshipbyid", "id", id));
        }

        [Fact]
        public void Config_ListGetUpdate()
        {
            Client c = new Client(site);
            Assert.Contains("\"Name\":\"网站名称\"", Svc(c, "allconfig", "start", "0", "limit", "20"));
            // Config entries are only listed and updated here; row 12 is changed in place.
            Assert.Equal("{success:'true'}", Svc(c, "updateconfig", "id", "12", "value", "版权所有"));
            Assert.Contains("\"Value\":\"版权所有\"", Svc(c, "getconfigbyid", "id", "12"));
        }

        [Fact]
        public void Members_AddListUpdateDelete()
        {
            Client c = new Client(site);
            string[] fields = { "intro", "i", "userstate", "1", "classid", "0", "email", "t@x.com", "address", "a", "phone", "p", "qq", "1", "msn", "m", "sex", "1", "BirthDay", "1990-01-01", "fax", "f", "zipcode", "100000", "Name", "汤姆" };
            Assert.Equal("{success:'true'}", Svc(c, "addmember", fields.Concat(new[] { "UserName", "tom", "userpwd", "p1", "mobile", "13800000000" }).ToArray()));
            string id = site.Sql("select id from tb_mc_user where username='tom'");
            Assert.Contains("\"UserName\":\"tom\"", Svc(c, "allmember", "start", "0", "limit", "10"));
            Assert.Equal("{success:'true'}", Svc(c, "updatemember", fields.Concat(new[] { "id", id, "UserName", "tom2", "userpwd", "p2", "mobile", "13800000001" }).ToArray()));
            Assert.Contains("\"UserName\":\"tom2\",\"UserPwd\":\"p2\"", Svc(c, "getmemberbyid", "id", id));
            Assert.Equal("{success:'true'}", Svc(c, "deletemember", "id", id));
            Assert.Equal("{\"success\":true,\"data\":{}}", Svc(c, "getmemberbyid", "id", id));
        }

        [Fact]
        public void ArticlesAndAds_AddListUpdateDelete()
        {
            Client c = new Client(site);
            // ID 0 is sent on add; the new row's id is then read back by name.
            Assert.Equal("{success:'true'}", Svc(c, "addarticle", "ID", "0", "Name", "新公告", "Classid", "10", "Content", "内容", "flag", "1", "istj", "0"));
            string id = site.Sql("select id from tb_mc_article where name='新公告'");
            Assert.Contains("\"Name\":\"新公告\"", Svc(c, "allarticle", "start", "0", "limit", "10"));
            Assert.Equal("{success:'true'}", Svc(c, "updatearticle", "ID", id, "Name", "改公告", "Classid", "10", "Content", "新内容", "flag", "1", "istj", "1"));
            Assert.Contains("\"Name\":\"改公告\",\"Classid\":\"10\",\"Content\":\"新内容\"", Svc(c, "getarticlebyid", "id", id));
            // The updated article is also listed by the home notice service.
            Assert.Contains("\"Name\":\"改公告\"", Svc(c, "getindexgonggao"));
            Assert.Equal("{success:'true'}", Svc(c, "delarticle", "id", id));
            Assert.Equal("{\"success\":true,\"data\":{}}", Svc(c, "getarticlebyid", "id", id));

            // Ads are only listed, updated and loaded: row 23 is changed in place, and the unknown
            // id 999 loads as empty data.
            Assert.Contains("\"Adname\":\"首页轮换1\"", Svc(c, "allmadinfo", "start", "0", "limit", "10"));
            Assert.Equal("{success:'true'}", Svc(c, "updatemadinfo", "id", "23", "Adname", "会员广告", "Adpic", "/m.jpg", "adtitle", "标题", "adurl", "/u"));
            Assert.Contains("\"Adname\":\"会员广告\",\"Adurl\":\"/u\",\"Adpic\":\"/m.jpg\"", Svc(c, "getmadinfobyid", "id", "23"));
            Assert.Equal("{\"success\":true,\"data\":{}}", Svc(c, "getmadinfobyid", "id", "999"));
        }

        [Fact]
        public void UploadPages_AreFormsPostingToTheHandler()
        {
            Client c = new Client(site);
            // Each upload page must be a multipart form posting to up.ashx; only the form tag is
            // checked.
            foreach (string page in new[] { "upfiles", "upfilesad", "upfilespro", "image" })
                Assert.Contains("<form method=\"post\" enctype=\"multipart/form-data\" action=\"/content/upload/up.ashx\">", c.Get("/mcscriptmanageservices/" + page + ".aspx"));
            // script_event.aspx answers with an empty body.
            Assert.Equal("", c.Get("/lannorio/web/script_event.aspx"));
        }

        [Fact]
        public void Account_RegisterLogoutLoginChangePassword()
        {
            Client c = new Client(site);
            // The tick count makes the user name new on every run, so repeated runs against the
            // same membership store do not collide.
            string ann = "ann" + System.DateTime.Now.Ticks;
            // The suffixes select the user name, password, confirmation and email boxes and the
            // Create User button of the registration wizard.
            Form(c, "/account/register.aspx?ReturnUrl=" + site.BaseUrl + "/showmessage.aspx", "$UserName", ann, "$Password", "pw1", "$ConfirmPassword", "pw1", "$Email", "a@x.com", "StepNextButtonButton", "Create User");
            // After registration the client ends at the root and is signed in, as the change
            // password page then shows the user name.
            Assert.Equal("/", c.Location.AbsolutePath);
            Assert.Contains(">" + ann + "</span>", c.Get("/account/changepassword.aspx"));
            Assert.Contains("Your password has been changed", Form(c, "/account/changepassword.aspx", "$CurrentPassword", "pw1", "$NewPassword", "pw2", "$ConfirmNewPassword", "pw2", "ChangePasswordPushButton", "Change Password"));
            // Posting the login status control's name as __EVENTTARGET raises its postback, which
            // signs the user out; the next request for the page is sent to login.aspx.
            Form(c, "/account/changepassword.aspx", "__EVENTTARGET", "ctl00$HeadLoginView$HeadLoginStatus$ctl00");
            c.Get("/account/changepassword.aspx");
            Assert.EndsWith("/account/login.aspx", c.Location.AbsolutePath);
            // Signing in with the new password returns the client to the ReturnUrl page.
            Form(c, "/account/login.aspx?ReturnUrl=%2faccount%2fchangepassword.aspx", "$UserName", ann, "$Password", "pw2", "LoginButton", "Log In");
            Assert.EndsWith("/account/changepassword.aspx", c.Location.AbsolutePath);
        }
    }
}

/*
 * End-to-end tests of the admin console pages and of the JSON services under S, sent over HTTP to
 * the site that SiteFixture runs. site.Sql seeds rows and reads the database directly. Most tests
 * follow one cycle: add through a service, find the new id with Id, list, update, read back,
 * delete, then expect {"success":true,"data":{}} for the gone id. Write services reply with the
 * exact Ok text, and list services return totalCount and data for the start and limit given.
 */
using System;
using System.IO;
using System.Net.Http;
using Xunit;

namespace Site.Tests
{
    /// <summary>The admin console (/managemc3system) and its services (/mcscriptmanageservices).</summary>
    [Collection("site")]
    public class AdminTests
    {
        /// <summary>
        /// Base path of every JSON service used below.
        /// </summary>
        private const string S = "/mcscriptmanageservices/";
        /// <summary>
        /// The key is unquoted and the value is a quoted 'true', so replies are compared as exact
        /// text rather than parsed as JSON.
        /// </summary>
        private const string Ok = "{success:'true'}";
        private readonly SiteFixture site;
        /// <summary>
        /// The "site" collection shares one SiteFixture, so all these tests run against the same
        /// site and database.
        /// </summary>
        public AdminTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// The highest id matching the condition is taken as the row the test just added; the where
        /// text is raw SQL.
        /// </summary>
        private string Id(string table, string where) { return site.Sql("select max(id) from " + table + " where " + where); }

        [Fact]
        public void Console_LoginGuardPagesAndLogout()
        {
            Client c = new Client(site);
            // Without a login, each console page redirects, and Location shows where the request
            // ended up.
            foreach (string p in new[] { "index", "homepage", "pub", "sms", "link", "userinfo" })
            {
                c.Get("/managemc3system/" + p);
                Assert.EndsWith("/managemc3system/login", c.Location.AbsolutePath);
            }
            Assert.Contains("name=\"userpwd\"", c.Get("/managemc3system/login"));
            // checklogin answers "0" for a wrong password and "1" for the right one; after "1",
            // this client's requests count as logged in.
            Assert.Equal("0", c.Post(S + "checklogin", "username", "admin", "userpwd", "bad"));
            Assert.Equal("1", c.Post(S + "checklogin", "username", "admin", "userpwd", "admin"));
            Assert.Contains("/managemc3system/logout", c.Get("/managemc3system/index"));
            // Once logged in, each page renders with a link back to the index.
            foreach (string p in new[] { "homepage", "pub", "sms", "link", "userinfo" })
                Assert.Contains("/managemc3system/index", c.Get("/managemc3system/" + p));
            // After logout, the index redirects to the login page again.
            c.Get("/managemc3system/logout");
            c.Get("/managemc3system/index");
            Assert.EndsWith("/managemc3system/login", c.Location.AbsolutePath);
        }

        [Fact]
        public void DTree_RootAndChildMenus()
        {
            Client c = new Client(site);
            // dtree without an id gives the root menu; id=3 gives that node's entries, here
            // including the userinfo link.
            Assert.Contains("\"url\":\"/managemc3system/homepage\"", c.Get(S + "dtree"));
            Assert.Contains("\"url\":\"/managemc3system/userinfo\"", c.Get(S + "dtree?id=3"));
        }

        [Fact]
        public void AdminUsers_AddListLoadUpdateDelete()
        {
            Client c = new Client(site);
            // These service calls come from a fresh client that never logged in.
            Assert.Equal(Ok, c.Post(S + "adduserinfo", "userid", "ops", "username", "Ops", "userpwd", "pw", "userstate", "1", "roleid", "1"));
            string id = Id("tb_mc_admin", "userid='ops'");
            Assert.Contains("\"userid\":\"ops\"", c.Get(S + "userinfo?start=0&limit=10"));
            Assert.Equal(Ok, c.Post(S + "updateuserinfo", "id", id, "userid", "ops2", "username", "Ops2", "userpwd", "pw2", "userstate", "0", "roleid", "2"));
            // The loaded record includes the new userid followed by its userpwd.
            Assert.Contains("\"userid\":\"ops2\",\"userpwd\":\"pw2\"", c.Get(S + "loaduserinfo?loginid=" + id));
            Assert.Equal(Ok, c.Get(S + "deleteuserinfo?userinfo=" + id));
            // Loading a deleted id gives success with an empty data object, not an error.
            Assert.Equal("{\"success\":true,\"data\":{}}", c.Get(S + "loaduserinfo?loginid=" + id));
        }

        [Fact]
        public void Classes_AddListLoadUpdateDelete()
        {
            Client c = new Client(site);
            Assert.Equal(Ok, c.Post(S + "addclassinfo", "ClassName", "童装", "ParentId", "1", "Intro", "kids"));
            string id = Id("tb_mc_class", "classname='童装'");
            // In the list the new class appears under class 1 with two "├─" tree prefixes before
            // its name.
            Assert.Contains("\"ID\":\"" + id + "\",\"ClassName\":\"├─├─童装\"", c.Get(S + "classinfo?start=0&limit=20"));
            Assert.Contains("├─├─童装", c.Get(S + "classinfobypid?id=1"));
            Assert.Contains("├─├─童装", c.Get(S + "classinfoproduct"));
            // With id=0, article classes at the top level are listed, including one loaded with
            // the database and checked by name.
            Assert.Contains("帮助中心", c.Get(S + "articleclassinfobypid?id=0"));
            // The home page links to the new class's list page.
            Assert.Contains("/index/list?id=" + id, c.Get("/"));
            // totalCount equals the number of top-level classes (parentid 0), although data also
            // includes nested classes such as the one just added.
            Assert.Contains("\"totalCount\":" + site.Sql("select count(*) from tb_mc_class where parentid=0") + ",", c.Get(S + "classinfo?start=0&limit=20"));
            Assert.Equal(Ok, c.Post(S + "updateclassinfo", "id", id, "ClassName", "童装2", "ParentId", "1", "Intro", "kids2"));
            // An update stores depth as the parent's depth plus one.
            Assert.Equal(site.Sql("select depth+1 from tb_mc_class where id=1"), site.Sql("select depth from tb_mc_class where id=" + id));
            Assert.Contains("\"ClassName\":\"童装2\",\"ParentId\":\"1\"", c.Get(S + "loadclassinfo?id=" + id));
            Assert.Equal(Ok, c.Get(S + "deleteclassinfo?id=" + id));
            Assert.Equal("{\"success\":true,\"data\":{}}", c.Get(S + "loadclassinfo?id=" + id));
        }

        [Fact]
        public void Products_AddListGetUpdateDelete()
        {
            Client c = new Client(site);
            // Img_Big is sent as a list of image paths that starts with a comma.
            Assert.Equal(Ok, c.Post(S + "addproduct", "ProductName", "测试手机", "ClassId", "4", "Price", "199.5", "State", "1", "Stock", "5", "Brand", "1",
                "Img_Logo", "/a.jpg", "Img_Big", ",/a.jpg", "Intro", "in", "Content", "<b>c</b>", "Point", "3", "Url", ""));
            string id = Id("tb_mc_product", "productname='测试手机'");
            Assert.Contains("\"ProductName\":\"测试手机\"", c.Get(S + "allclassinfo?start=0&limit=5"));
            // The new product appears on the public list page of class 4.
            Assert.Contains("测试手机", c.Get("/index/list?id=4"));
            // The update sends AddDate explicitly in "yyyy-MM-dd HH:mm:ss" form.
            Assert.Equal(Ok, c.Post(S + "updateproduct", "ID", id, "ProductName", "测试手机2", "ClassId", "4", "Price", "299", "Stock", "6", "Brand", "1",
                "Img_Logo", "/a.jpg", "Img_Big", ",/a.jpg", "Intro", "in", "Content", "c", "AddDate", "2011-05-09 10:00:00", "Url", ""));
            Assert.Contains("\"ProductName\":\"测试手机2\",\"ClassId\":\"4\",\"Price\":\"299\"", c.Get(S + "getproduct?id=" + id));
            Assert.Contains("测试手机2", c.Get("/index/views?productid=" + id));
            Assert.Equal(Ok, c.Get(S + "delproduct?id=" + id));
            Assert.Equal("{\"success\":true,\"data\":{}}", c.Get(S + "getproduct?id=" + id));
            Assert.DoesNotContain("测试手机", c.Get(S + "allclassinfo?start=0&limit=5"));
        }

        [Fact]
        public void Brands_AddListGetUpdateDelete()
        {
            Client c = new Client(site);
            Assert.Equal(Ok, c.Post(S + "addbrand", "Name", "Acme", "Content", "c", "Img_Logo", "/l.jpg", "Img_LogoB", "/lb.jpg", "Intro", "i"));
            string id = Id("tb_mc_brand", "name='Acme'");
            Assert.Contains("\"Name\":\"Acme\"", c.Get(S + "allbrand?start=0&limit=5"));
            // brandinfoproduct reports each brand's name under the key "ClassName".
            Assert.Contains("\"ClassName\":\"Acme\"", c.Get(S + "brandinfoproduct"));
            Assert.Equal(Ok, c.Post(S + "updatebrand", "id", id, "Name", "Acme2", "Content", "c2", "Img_Logo", "/l2.jpg", "Img_LogoB", "/lb2.jpg", "Intro", "i2"));
            Assert.Contains("\"Name\":\"Acme2\",\"Content\":\"c2\"", c.Get(S + "getbrandbyid?id=" + id));
            Assert.Equal(Ok, c.Get(S + "delbrand?id=" + id));
            Assert.DoesNotContain("Acme", c.Get(S + "allbrand?start=0&limit=5"));
        }

        [Fact]
        public void Orders_UpdateStateChangesOnlyThatOrder_GetMoreAndDelete()
        {
            // Two orders are inserted directly, so the test can show that updating A leaves B
            // untouched.
            site.Sql("insert into tb_mc_order (OrderNum,State,Price,Paytype,RecName,EmsType) values ('ADM-A',0,99,1,'Ann',1),('ADM-B',0,50,1,'Ben',1)");
            string a = Id("tb_mc_order", "ordernum='ADM-A'"), b = Id("tb_mc_order", "ordernum='ADM-B'");
            // ProductMoreInfo holds markup and the "{$yc$}" marker; getordermoreinfo is expected
            // to give the part before the marker HTML-encoded in one cell and the part after it in
            // the next.
            site.Sql("insert into tb_mc_ordermore (OrderId,Productid,Price,Count,ProductMoreInfo) values (" + a + ",1,99,2,'<b>红</b>{$yc$}L')");
            Client c = new Client(site);
            Assert.Equal(Ok, c.Post(S + "updateorderinfo", "ID", a, "OrderNum", "ADM-A", "OrderTime", "2011-05-09 10:00:00", "State", "2", "Price", "99",
                "Paytype", "1", "RecName", "Ann", "EmsType", "1", "EmsState", "1", "EmsNo", "SF1"));
            // An order inserted without a user shows UserId 0.
            Assert.Contains("\"ID\":\"" + a + "\",\"OrderNum\":\"ADM-A\",\"UserId\":\"0\",\"OrderTime\":", c.Get(S + "allorderinfo?start=0&limit=10"));
            // site.Sql returns rows as lines of "|"-joined columns; A has state 2 and EmsNo SF1,
            // while B still has state 0 and an empty EmsNo.
            Assert.Equal("ADM-A|2|Ann|SF1\nADM-B|0|Ben|", site.Sql("select ordernum,state,recname,emsno from tb_mc_order where ordernum like 'ADM-%' order by id"));
            Assert.Contains("\"State\":\"2\",\"Price\":\"99\",\"Point\":\"0\",\"Paytype\":\"1\",\"RecName\":\"Ann\"", c.Get(S + "getordersbyid?id=" + a));
            // The detail row links the product by id and shows its name from the products table,
            // then the two marker parts, the price and the count.
            Assert.Equal("<tr><td ><a href='/index/views?productid=1'>男士衬衫</a></td><td>&lt;b&gt;红&lt;/b&gt;</td><td>L</td><td>99</td><td>2</td></tr>", c.Get(S + "getordermoreinfo?id=" + a));
            Assert.Equal(Ok, c.Get(S + "delorderinfo?id=" + a));
            Assert.Equal(Ok, c.Get(S + "delorderinfo?id=" + b));
            Assert.Equal("{\"success\":true,\"data\":{}}", c.Get(S + "getordersbyid?id=" + b));
            // An empty reply from site.Sql means no ADM- orders remain.
            Assert.Equal("", site.Sql("select id from tb_mc_order where ordernum like 'ADM-%'"));
        }

        [Fact]
        public void PayAndShipMethods_AddListGetUpdateDelete()
        {
            Client c = new Client(site);
            // Pay methods and shipping methods each go through the same add, list, update, read
            // and delete cycle.
            Assert.Equal(Ok, c.Post(S + "addpay", "Name", "货到付款", "PayUserName", "u", "PayPass", "p", "PayKey", "k", "PayKeyMore", "m", "Intro", "cod", "Flag", "0"));
            string id = Id("tb_mc_pay", "name='货到付款'");
            Assert.Contains("\"Name\":\"货到付款\"", c.Get(S + "allpay?start=0&limit=10"));
            Assert.Equal(Ok, c.Post(S + "updatepay", "id", id, "Name", "货到付款2", "PayUserName", "u2", "PayPass", "p", "PayKey", "k", "PayKeyMore", "m", "Intro", "cod2", "Flag", "0"));
            Assert.Contains("\"Name\":\"货到付款2\",\"PayUserName\":\"u2\"", c.Get(S + "getpaybyid?id=" + id));
            Assert.Equal(Ok, c.Get(S + "delpay?id=" + id));
            Assert.DoesNotContain("货到付款", c.Get(S + "allpay?start=0&limit=10"));

            Assert.Equal(Ok, c.Post(S + "addship", "Name", "顺丰", "Price", "15", "Intro", "fast", "Flag", "0"));
            id = Id("tb_mc_ems", "name='顺丰'");
            Assert.Contains("\"Name\":\"顺丰\",\"Price\":\"15\"", c.Get(S + "allship?start=0&limit=10"));
            Assert.Equal(Ok, c.Post(S + "updateship", "id", id, "Name", "顺丰2", "Price", "16.5", "Intro", "fast2", "Flag", "1"));
            Assert.Contains("\"Name\":\"顺丰2\",\"Price\":\"16.5\"", c.Get(S + "getshipbyid?id=" + id));
            // The update sent Flag 1 but the row still holds 0, so updateship leaves Flag
            // unchanged.
            Assert.Equal("0", site.Sql("select flag from tb_mc_ems where id=" + id));
            Assert.Equal(Ok, c.Get(S + "delship?id=" + id));
            Assert.DoesNotContain("顺丰", c.Get(S + "allship?start=0&limit=10"));
        }

        [Fact]
        public void Config_ListGetUpdate()
        {
            Client c = new Client(site);
            // Config entries come from the loaded database and are only listed, read and updated.
            Assert.Contains("\"ID\":\"4\",\"Name\":\"网站地址\"", c.Get(S + "allconfig?start=0&limit=20"));
            Assert.Equal(Ok, c.Post(S + "updateconfig", "id", "6", "value", "010-12345678"));
            Assert.Contains("\"Value\":\"010-12345678\"", c.Get(S + "getconfigbyid?id=6"));
            // A second update sets the entry to a fixed value for whatever reads it later.
            Assert.Equal(Ok, c.Post(S + "updateconfig", "id", "6", "value", "010-00000000"));
        }

        [Fact]
        public void Members_AddListGetUpdateDelete()
        {
            Client c = new Client(site);
            // BirthDay is sent as a date without a time.
            Assert.Equal(Ok, c.Post(S + "addmember", "UserName", "adm@x.com", "userpwd", "pw", "userstate", "1", "mobile", "138", "email", "adm@x.com", "sex", "1", "BirthDay", "1990-01-02"));
            string id = Id("tb_mc_user", "username='adm@x.com'");
            Assert.Contains("\"UserName\":\"adm@x.com\"", c.Get(S + "allmember?start=0&limit=10"));
            // The update also sends Name, which the add did not send.
            Assert.Equal(Ok, c.Post(S + "updatemember", "id", id, "UserName", "adm@x.com", "userpwd", "pw2", "userstate", "1", "mobile", "139", "email", "adm@x.com", "sex", "1", "BirthDay", "1990-01-02", "Name", "Tom"));
            string m = c.Get(S + "getmemberbyid?id=" + id);
            Assert.Contains("\"UserPwd\":\"pw2\"", m);
            Assert.Contains("\"Mobile\":\"139\"", m);
            Assert.Contains("\"Name\":\"Tom\"", m);
            Assert.Equal(Ok, c.Get(S + "deletemember?id=" + id));
            Assert.Equal("{\"success\":true,\"data\":{}}", c.Get(S + "getmemberbyid?id=" + id));
        }

        [Fact]
        public void Articles_AddListGetUpdateDelete()
        {
            Client c = new Client(site);
            // The article added to class 10 with flag 1 is expected on the home page and in
            // getindexgonggao.
            Assert.Equal(Ok, c.Post(S + "addarticle", "Name", "测试公告", "Classid", "10", "Content", "hello <b>x</b>", "flag", "1", "istj", "0"));
            string id = Id("tb_mc_article", "name='测试公告'");
            Assert.Contains("\"Name\":\"测试公告\"", c.Get(S + "allarticle?start=0&limit=5"));
            Assert.Contains("测试公告", c.Get("/"));
            Assert.Contains("\"Name\":\"测试公告\"", c.Get(S + "getindexgonggao"));
            Assert.Equal(Ok, c.Post(S + "updatearticle", "ID", id, "Name", "测试公告2", "Classid", "10", "Content", "hello2", "flag", "1", "istj", "1"));
            Assert.Contains("\"Name\":\"测试公告2\",\"Classid\":\"10\",\"Content\":\"hello2\"", c.Get(S + "getarticlebyid?id=" + id));
            Assert.Equal(Ok, c.Get(S + "delarticle?id=" + id));
            Assert.Equal("{\"success\":true,\"data\":{}}", c.Get(S + "getarticlebyid?id=" + id));
        }

        [Fact]
        public void Ads_ListGetUpdate()
        {
            Client c = new Client(site);
            Assert.Contains("\"ID\":\"2\",\"Adname\":\"首页轮换2\"", c.Get(S + "allmadinfo?start=0&limit=5"));
            // The second slide's picture is changed and must show on the home page; the last
            // update sets it to /upload/ad/index2.jpg.
            Assert.Equal(Ok, c.Post(S + "updatemadinfo", "id", "2", "Adname", "首页轮换2", "Adpic", "/upload/ad/new2.jpg", "adtitle", "数码热卖", "adurl", "/index/list?id=3"));
            Assert.Contains("\"Adpic\":\"/upload/ad/new2.jpg\"", c.Get(S + "getmadinfobyid?id=2"));
            Assert.Contains("/upload/ad/new2.jpg", c.Get("/"));
            Assert.Equal(Ok, c.Post(S + "updatemadinfo", "id", "2", "Adname", "首页轮换2", "Adpic", "/upload/ad/index2.jpg", "adtitle", "数码热卖", "adurl", "/index/list?id=3"));
        }

        [Fact]
        public void Upload_SavesTheImageAtTheReturnedUrl()
        {
            Client c = new Client(site);
            // upfilespro renders the upload page whose Finish function receives the upload result.
            Assert.Contains("function Finish(msg, names)", c.Get(S + "upfilespro"));
            HttpClient http = new HttpClient { BaseAddress = new Uri(site.BaseUrl) };
            // The upload is posted with a Referer pointing at the upload page.
            http.DefaultRequestHeaders.Referrer = new Uri(site.BaseUrl + S + "upfilespro");
            MultipartFormDataContent form = new MultipartFormDataContent();
            form.Add(new ByteArrayContent(new byte[] { 0x89, 0x50, 0x4e, 0x47, 1, 2, 3 }), "file1", "shot.PNG");
            string reply = http.PostAsync("/content/upload/up.ashx", form).Result.Content.ReadAsStringAsync().Result;
            Assert.StartsWith("<script>window.parent.Finish('上传成功！',',/content/upload/fiels/", reply);
            // Splitting the reply on commas gives the script start, a lone quote, and then the URL
            // followed by the closing quote; cutting that third piece at the quote leaves the URL.
            string url = reply.Split(',')[2].Split('\'')[0];
            // The extension is stored lower-cased, from "shot.PNG" to ".png".
            Assert.EndsWith(".png", url);
            // The saved file is served back byte for byte.
            Assert.Equal(new byte[] { 0x89, 0x50, 0x4e, 0x47, 1, 2, 3 }, http.GetByteArrayAsync(url).Result);
        }

        [Fact]
        public void ErrorPaths_UnknownIdsAndNonNumericPaging()
        {
            Client c = new Client(site);
            // Unknown or non-numeric ids give the empty success reply instead of an error.
            foreach (string u in new[] { "loadclassinfo?id=9999", "getbrandbyid?id=9999", "getpaybyid?id=9999", "getshipbyid?id=x", "getmadinfobyid?id=9999", "getarticlebyid?id=9999" })
                Assert.Equal("{\"success\":true,\"data\":{}}", c.Get(S + u));
            // Non-numeric start and limit give an empty page with totalCount 0 on every list
            // service.
            foreach (string u in new[] { "userinfo", "allclassinfo", "allorderinfo", "allbrand", "allpay", "allship", "allconfig", "allmember", "allarticle", "allmadinfo" })
                Assert.Equal("{\"totalCount\":0,\"data\":[]}", c.Get(S + u + "?start=a&limit=b"));
        }
    }
}

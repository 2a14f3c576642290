/*
 * Drives the extensionless checkout routes end to end with an HTTP Client against the shared site
 * fixture, then checks the stored rows through site.Sql. ShipPayCheckEnd is the common tail of
 * both checkout tests: it needs a client with a filled cart and a finished address step, and it
 * returns the new order's id for follow-up queries. SiteRequest gives the test process an
 * HttpContext, so a model class can be called directly against the same database. Tests in the
 * "site" collection share one fixture and do not run in parallel, so rows one test creates are
 * there for its later queries.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Hosting;
using Xunit;

namespace Site.Tests
{
    /// <summary>A request in this process whose paths map into the site's copy (ZenderenConfig finds the database through HttpContext).</summary>
    public class SiteRequest : SimpleWorkerRequest
    {
        private readonly string dir;
        /// <summary>
        /// Virtual root "/", physical root dir, page default.aspx and an empty query; the response
        /// output goes to a StringWriter that nothing reads.
        /// </summary>
        public SiteRequest(string dir) : base("/", dir, "default.aspx", "", new StringWriter()) { this.dir = dir; }
        /// <summary>
        /// Plain string concatenation: no separator is added or removed, so dir and path must join
        /// correctly exactly as given.
        /// </summary>
        public override string MapPath(string path) { return dir + path; }
    }

    [Collection("site")]
    public class CheckoutTests
    {
        private readonly SiteFixture site;
        public CheckoutTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// Flat name/value pairs for the address form, used by both checkout tests; the values come
        /// back joined in the summary line and in tb_mc_order, e.g. 上海 + 上海市 + 南京路2号 becomes
        /// recaddress 上海上海市南京路2号.
        /// </summary>
        private static readonly string[] Address = { "ctl00_MainPlace_txtCustomerName", "李四", "ctl00_MainPlace_txtCellphone1", "13900000000", "ctl00_MainPlace_txtPostCode1", "200000", "ctl00_MainPlace_cmbProvince", "上海", "ctl00_MainPlace_cmbCity", "上海市", "ctl00_MainPlace_txtAddress", "南京路2号" };

        /// <summary>Shipping, payment, summary and order placed; returns the new order's id.</summary>
        private string ShipPayCheckEnd(Client c, string payid, string linbank, string price, string point)
        {
            // The shipping page must offer option 2, which the next post selects and which is
            // stored later as emsno.
            Assert.Contains("name=\"post\" value=\"2\"", c.Get("/order/order_ship"));
            c.Post("/order/order_ship", "post", "2", "ctl00_MainPlace_ddl_SendTime_SendTime", "只工作日送货", "memo_text", "请尽快");
            Assert.Equal("/order/order_pay", c.Location.AbsolutePath);
            // An unknown bank code (999) is posted first, and the check page must still answer 200
            // before the real choice is posted.
            c.Post("/order/order_check", "payid", "web", "linbank", "999");
            Assert.Equal(System.Net.HttpStatusCode.OK, c.Status);
            string html = c.Post("/order/order_check", "payid", payid, "linbank", linbank);
            Assert.Contains("id=\"price\">" + price + "<", html);
            Assert.Contains("id=\"point\">" + point + "<", html);
            Assert.Contains("收货人：李四 13900000000 上海上海市南京路2号 200000", html);
            Assert.Contains("配送方式：EMS", html);
            html = c.Get("/order/order_end");
            // 14 is the length of the marker id="ordernum">, so this takes the 20 characters right
            // after it; the LIKE 'num%' query then matches the stored order number by that prefix.
            string num = html.Substring(html.IndexOf("id=\"ordernum\">") + 14, 20);
            string id = site.Sql("select id from tb_mc_order where ordernum like '" + num + "%'");
            // Columns are joined with || so one string compares the whole row; emsno holds the
            // chosen option 2 and emsintro the send time followed directly by the memo.
            Assert.Equal(price + "|" + point + "|李四|上海上海市南京路2号|2|只工作日送货请尽快", site.Sql("select price||'|'||point||'|'||recname||'|'||recaddress||'|'||emsno||'|'||emsintro from tb_mc_order where id=" + id));
            // Once the order is finished, the checkout login page sends the client back to "/".
            c.Get("/order/order_login");
            Assert.Equal("/", c.Location.AbsolutePath);
            Assert.Contains("order_views?id=" + id + "'>" + num, c.Get("/member/member_order"));
            return id;
        }

        [Fact]
        public void MemberCheckout_PlacesOrderWithLines()
        {
            string email;
            // Register returns a signed-in client and its email; logging out makes the checkout
            // below go through the login step.
            Client c = MemberTests.Register(site, out email);
            c.Get("/member/member_logout");
            c.Post("/cart/buy", "id", "1", "count", "2", "yansecm", "\"<i>红色</i>\"\"XL\"");
            c.Post("/cart/buy", "id", "2", "count", "1", "yansecm", "\"蓝色\"\"L\"");
            // Count -1 for product 3: the order-line query below shows only products 1 and 2, so
            // this line never reaches the order.
            c.Post("/cart/buy", "id", "3", "count", "-1", "yansecm", "\"黑色\"\"128G\"");
            Assert.Contains("name=\"login_type\"", c.Get("/order/order_login"));
            c.Post("/order/order_login", "login_type", "login", "email", email, "pwd", "p1");
            Assert.Equal("/order/order_address", c.Location.AbsolutePath);
            // A ship post before any address is set redirects back to the address page.
            c.Post("/order/order_ship", "post", "2");
            Assert.Equal("/order/order_address", c.Location.AbsolutePath);
            c.Post("/order/order_address", Address);
            Assert.Equal("/order/order_ship", c.Location.AbsolutePath);
            // 497.5 = 2 × 99 for product 1 plus 1 × 299.5 for product 2, the unit prices shown on
            // the order view below.
            string id = ShipPayCheckEnd(c, "web", "1", "497.5", "50");
            // group_concat joins the lines with commas; the two quoted option values are stored
            // joined by {$yc$}, with the <i> markup kept raw.
            Assert.Equal("1|<i>红色</i>{$yc$}XL|2,2|蓝色{$yc$}L|1", site.Sql("select group_concat(productid||'|'||productmoreinfo||'|'||count) from tb_mc_ordermore where orderid=" + id));
            string html = c.Get("/order/order_views?id=" + id);
            // On the order page the same markup is HTML-encoded and split back into two cells.
            Assert.Contains("男士衬衫</a></td><td>&lt;i&gt;红色&lt;/i&gt;</td><td>XL</td><td>99</td><td>2</td>", html);
            Assert.DoesNotContain("男士衬衫", MemberTests.Register(site, out email).Get("/order/order_views?id=" + id));
            Assert.Contains("男士夹克</a></td><td>蓝色</td><td>L</td><td>299.5</td><td>1</td>", html);
            // The AppDomain's virtual path is set and an HttpContext built on SiteRequest
            // installed before MOrderModels is used, so the model call runs in this process
            // against the site's copy.
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            HttpContext.Current = new HttpContext(new SiteRequest(site.SiteDir));
            MODEL.MOrder order = new Shop.Models.MOrderModels().GetorderById(id);
            Assert.Equal(site.Sql("select ordernum from tb_mc_order where id=" + id) + "|497.5|李四", order.OrderNum + "|" + order.Price + "|" + order.RecName);
            // A non-numeric id gives an order whose Id is 0, not an exception.
            Assert.Equal(0, new Shop.Models.MOrderModels().GetorderById("abc").Id);
        }

        [Fact]
        public void GuestCheckout_CreatesTemporaryMember()
        {
            Client c = new Client(site);
            c.Post("/cart/buy", "id", "3", "count", "1", "yansecm", "\"黑色\"\"128G\"");
            // Posting the address fields straight to order_login, without login_type, is the guest
            // path and goes on to shipping.
            c.Post("/order/order_login", Address);
            Assert.Equal("/order/order_ship", c.Location.AbsolutePath);
            string id = ShipPayCheckEnd(c, "bank", "2", "1999", "200");
            // userpwd='123456' yields 0, so the temporary member's password is not that value; its
            // name and mobile come from the address form.
            Assert.Equal("0|李四|13900000000", site.Sql("select (u.userpwd='123456')||'|'||u.name||'|'||u.mobile from tb_mc_user u join tb_mc_order o on o.userid=u.id where o.id=" + id));
        }

        [Fact]
        public void Checkout_ErrorPaths()
        {
            Client c = new Client(site);
            // With an empty cart both the address and login steps redirect to the site root.
            c.Get("/order/order_address");
            Assert.Equal("/", c.Location.AbsolutePath);
            c.Get("/order/order_login");
            Assert.Equal("/", c.Location.AbsolutePath);
            c.Post("/cart/buy", "id", "1", "count", "1", "yansecm", "\"红色\"\"XL\"");
            Assert.Contains("用户名或密码错误", c.Post("/order/order_login", "login_type", "login", "email", "nobody", "pwd", "x"));
            Assert.Equal("/index/showmessage", c.Location.AbsolutePath.ToLower());
            // A nonexistent order id shows no order rows but still answers 200, as does
            // /order/index below.
            Assert.DoesNotContain("<tr bgcolor", c.Get("/order/order_views?id=99999"));
            Assert.Equal(System.Net.HttpStatusCode.OK, c.Status);
            c.Get("/order/index");
            Assert.Equal(System.Net.HttpStatusCode.OK, c.Status);
        }
    }
}

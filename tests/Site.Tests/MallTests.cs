/*
 * Exercises the storefront WebForms pages (.aspx paths): product lists and views, news and help
 * pages, the cart, member pages and both checkout paths, with one HTTP Client per visitor and
 * site.Sql to check or seed rows. Buy posts one cart line; Member registers a new member and
 * returns that client already signed in. Some checks open a second client to show that one visitor
 * cannot see another's order. Rows inserted for paging checks are deleted again in the same test
 * so later tests in the shared collection see the seeded data.
 */
using Xunit;

namespace Site.Tests
{
    [Collection("site")]
    public class MallTests
    {
        private readonly SiteFixture site;
        public MallTests(SiteFixture site) { this.site = site; }

        private static void Buy(Client c, string id, string count, string attrs)
        {
            // attrs holds the quoted option values that the cart shows as separate cells.
            c.Post("/cart/buy.aspx", "id", id, "count", count, "yansecm", attrs);
        }

        private static Client Member(SiteFixture site, string email)
        {
            Client c = new Client(site);
            // Registration signs the client in, as member_center then shows the email.
            c.Post("/member/reg_member.aspx", "email", email, "pwd", "secret");
            return c;
        }

        [Fact]
        public void Storefront_ListsViewsAndArticles()
        {
            Client c = new Client(site);
            string list = c.Get("/List.aspx?id=1");
            Assert.Contains("/views.aspx?productid=1\">男士衬衫", list);
            // The class 1 list leaves out 智能手机, which the keyword search below finds.
            Assert.DoesNotContain("智能手机</a>", list);
            Assert.Contains("智能手机</a>", c.Get("/list.aspx?keyword=手机&action=hot&page=1"));
            Assert.Contains("<h1>男士衬衫</h1>", c.Get("/views.aspx?productid=1"));
            // The part of the page after id="his" lists products this client has viewed, so 男士衬衫
            // appears there after its view page was opened above.
            Assert.Contains("alt='男士衬衫'", c.Get("/list.aspx?id=3").Split(new[] { "id=\"his\"" }, 0)[1]);
            Assert.Contains("/list.aspx?id=4", c.Get("/allmc3classmpa.aspx"));
            Assert.Contains("商城开业公告", c.Get("/newscenter.aspx"));
            Assert.Contains("本商城正式开业", c.Get("/newsmcviews.aspx?id=1"));
            string help = c.Get("/helpviews.aspx?id=104");
            Assert.Contains("选购商品，加入购物车", help);
            Assert.Contains("alt='男士衬衫'", help.Split(new[] { "id=\"his\"" }, 0)[1]);
            Assert.Contains("返回首页", c.Get("/showmessage.aspx"));

            // A recursive CTE inserts 12 filler products into class 4 so the hot list has a second
            // page; they are deleted right after.
            site.Sql("with recursive n(i) as (select 1 union all select i+1 from n where i<12) insert into tb_mc_product (productname, classid, price) select '填充'||i, 4, 1 from n");
            string page2 = c.Get("/list.aspx?action=hot&page=2");
            // The second page must not report zero items and must link to products.
            Assert.DoesNotContain("共0件", page2);
            Assert.Contains("/views.aspx?productid=", page2);
            site.Sql("delete from tb_mc_product where productname like '填充%'");
            // Six filler articles in class 12 push the opening notice onto page 2 of the news
            // center.
            site.Sql("with recursive n(i) as (select 1 union all select i+1 from n where i<6) insert into tb_mc_article (name, classid, flag) select '填充'||i, 12, 1 from n");
            Assert.Contains("商城开业公告", c.Get("/newscenter.aspx?page=2"));
            site.Sql("delete from tb_mc_article where name like '填充%'");
        }

        [Fact]
        public void Cart_BuyModifyAndDelete()
        {
            Client c = new Client(site);
            Buy(c, "1", "2", "\"红色\" \"L\"");
            Buy(c, "3", "1", "\"黑色\" \"XL\"");
            string cart = c.Get("/cart/cart.aspx");
            // Product 1 shows its two options in their own cells, unit price 99 and count 2.
            Assert.Contains("男士衬衫</a></td><td>红色</td><td>L</td><td>99</td><td>2</td>", cart);
            Assert.Contains("智能手机", cart);
            // Getting cartmod with id=3 drops product 3 from the cart.
            Assert.DoesNotContain("智能手机", c.Get("/cart/cartmod.aspx?id=3"));
            // cartdel for id 1 redirects to the cart, now empty since product 3 was already gone.
            string empty = c.Get("/cart/cartdel.aspx?id=1");
            Assert.EndsWith("/cart/cart.aspx", c.Location.AbsolutePath);
            Assert.Contains("购物车是空的", empty);
            // A bare buy post with no fields leaves the cart empty.
            c.Post("/cart/buy.aspx");
            Assert.Contains("购物车是空的", c.Get("/cart/cart.aspx"));
        }

        [Fact]
        public void Member_RegisterLoginProfileFavouritesMessageAndPassword()
        {
            Client c = new Client(site);
            // checkuseremail answers yes while the address is free and no once it is registered.
            Assert.Equal("yes", c.Get("/member/checkuseremail.aspx?userName=m1@b.cn").Trim());
            Assert.Contains("注册成功", c.Post("/member/reg_member.aspx", "email", "m1@b.cn", "pwd", "secret"));
            Assert.Equal("/member/reg_mobileok.aspx", c.Location.AbsolutePath);
            Assert.Equal("no", c.Get("/member/checkuseremail.aspx?userName=m1@b.cn").Trim());
            Assert.Contains("m1@b.cn", c.Get("/member/member_center.aspx"));
            Assert.Contains("member_logout", c.Get("/member/loginorloginoutmcjs.aspx"));

            c.Post("/member/member_info.aspx", "id", "1", "name", "张三", "qq", "1", "email", "m1@b.cn", "phone", "2", "mobile", "13800000000", "sex", "1", "address", "北京", "ZipCode", "100000", "msn", "m");
            Assert.Contains("张三|13800000000|北京", site.Sql("select name,mobile,address from tb_mc_user where username='m1@b.cn'"));
            // Empty old question and answer are accepted when none is set, storing q and a; the
            // next post with wrong old values is refused and q|a stays.
            Assert.Contains("密码保护已修改", c.Post("/member/member_pwd.aspx", "UserQuestion2", "", "UserAnswer22", "", "UserQuestion12", "q", "UserAnswer12", "a"));
            Assert.Contains("原问题或答案不正确", c.Post("/member/member_pwd.aspx", "UserQuestion2", "x", "UserAnswer22", "y", "UserQuestion12", "q2", "UserAnswer12", "a2"));
            Assert.Equal("q|a", site.Sql("select userpwdquestion,userpwdpwd from tb_mc_user where username='m1@b.cn'"));

            // checkuserid adds the product to favourites; the second call's reply confirms it.
            c.Get("/member/checkuserid.aspx?id=1");
            Assert.Contains("已加入收藏", c.Get("/member/checkuserid.aspx?id=2"));
            string favs = c.Get("/member/member_fav.aspx");
            Assert.Contains("男士衬衫", favs);
            Assert.Contains("男士夹克", favs);
            // Posting edit=ok removes favourites, so 男士夹克 no longer shows.
            Assert.DoesNotContain("男士夹克", c.Post("/member/member_fav.aspx", "edit", "ok"));
            c.Post("/member/member_msg.aspx", "content", "你好");
            Assert.Equal("你好", site.Sql("select content from tb_mc_msg m join tb_mc_user u on u.id=m.userid where u.username='m1@b.cn'"));
            // Changes the password from secret to newpw, so only newpw signs in below.
            c.Post("/member/member_cheng_pwd.aspx", "pwdo", "secret", "pwdn", "newpw");
            foreach (string page in new[] { "member", "member_bank", "member_order_view" })
                Assert.Contains("footer", c.Get("/member/" + page + ".aspx"));

            c.Get("/member/member_logout.aspx");
            c.Get("/member/member_center.aspx");
            Assert.Equal("/member/member_login.aspx", c.Location.AbsolutePath);
            // The old password does not sign in, so member_fav still redirects to the login page.
            c.Post("/member/member_login.aspx", "email", "m1@b.cn", "pwd", "secret");
            c.Get("/member/member_fav.aspx");
            Assert.Equal("/member/member_login.aspx", c.Location.AbsolutePath);
            c.Post("/member/member_login.aspx", "email", "m1@b.cn", "pwd", "newpw");
            Assert.Contains("张三", c.Get("/member/member_center.aspx"));
        }

        [Fact]
        public void Checkout_AsMember_OrderVisibleAfterwards()
        {
            Client c = Member(site, "m2@b.cn");
            c.Get("/member/member_logout.aspx");
            // With an empty cart the checkout login sends the client to the root.
            c.Get("/order/order_login.aspx");
            Assert.Equal("/", c.Location.AbsolutePath);
            Buy(c, "1", "2", "\"<i>红色</i>\" \"L\"");
            Buy(c, "2", "1", "\"蓝色\" \"L\"");
            // login_type 1 is the member login here; a wrong password redirects to the member
            // login page.
            c.Post("/order/order_login.aspx", "login_type", "1", "email", "m2@b.cn", "pwd", "bad");
            Assert.Equal("/member/member_login.aspx", c.Location.AbsolutePath);
            c.Post("/order/order_login.aspx", "login_type", "1", "email", "m2@b.cn", "pwd", "secret");
            Assert.Equal("/order/order_address.aspx", c.Location.AbsolutePath);
            c.Post("/order/order_ship.aspx", "post", "2");
            Assert.Equal("/order/order_address.aspx", c.Location.AbsolutePath);
            c.Post("/order/order_address.aspx", "ctl00_MainPlace_txtCustomerName", "李四", "ctl00_MainPlace_txtCellphone1", "139", "ctl00_MainPlace_txtPostCode1", "200000", "ctl00_MainPlace_cmbProvince", "上海", "ctl00_MainPlace_cmbCity", "上海", "ctl00_MainPlace_txtAddress", "南京路");
            Assert.Equal("/order/order_ship.aspx", c.Location.AbsolutePath);
            // The shipping post returns the payment page, which offers 银行转账.
            Assert.Contains("银行转账", c.Post("/order/order_ship.aspx", "post", "2", "ctl00_MainPlace_ddl_SendTime_SendTime", "工作日", "memo_text", ""));
            string check = c.Post("/order/order_check.aspx", "payid", "web", "linbank", "1");
            Assert.Contains("李四 上海上海南京路", check);
            // 497.5 = 2 × 99 for product 1 plus 1 × 299.5 for product 2.
            Assert.Contains("商品金额：￥497.5", check);
            Assert.Contains("订单已提交", c.Post("/order/order_end.aspx"));
            c.Post("/order/order_end.aspx");
            string id = site.Sql("select o.id from tb_mc_order o join tb_mc_user u on u.id=o.userid where u.username='m2@b.cn'");
            // emsno stores the shipping option 2 chosen above.
            Assert.Equal("李四|上海上海南京路|497.5|2", site.Sql("select recname,recaddress,price,emsno from tb_mc_order where id=" + id));
            Assert.Contains("/order/order_views.aspx?id=" + id, c.Get("/member/member_order.aspx"));
            Assert.Contains("男士衬衫</a></td><td>&lt;i&gt;红色&lt;/i&gt;</td><td>L</td><td>99</td><td>2</td>", c.Get("/order/order_views.aspx?id=" + id));
            // A second, freshly registered member sees no lines of this order.
            Assert.DoesNotContain("男士衬衫", Member(site, "m3@b.cn").Get("/order/order_views.aspx?id=" + id));
            // The cart is emptied once the order is placed.
            Assert.Contains("购物车是空的", c.Get("/cart/cart.aspx"));
        }

        [Fact]
        public void Checkout_AsGuest_CreatesTempMemberAndOrder()
        {
            Client c = new Client(site);
            // Product 4 ×3 and product 1 ×-2: the join below returns one line with count 3 and
            // price 59.7, so the negative line does not reach the order.
            Buy(c, "4", "3", "\"黑色\" \"XL\"");
            Buy(c, "1", "-2", "\"红色\" \"L\"");
            // A guest with a filled cart is sent from the address step to order_login.
            c.Get("/order/order_address.aspx");
            Assert.Equal("/order/order_login.aspx", c.Location.AbsolutePath);
            c.Post("/order/order_login.aspx", "ctl00_MainPlace_txtCustomerName", "王五", "ctl00_MainPlace_txtCellphone1", "137", "ctl00_MainPlace_txtPostCode1", "300000", "ctl00_MainPlace_cmbProvince", "天津", "ctl00_MainPlace_cmbCity", "天津", "ctl00_MainPlace_txtAddress", "和平路");
            Assert.Equal("/order/order_ship.aspx", c.Location.AbsolutePath);
            c.Post("/order/order_ship.aspx", "post", "1");
            Assert.Contains("支付：银行电汇", c.Post("/order/order_check.aspx", "payid", "bank", "linbank", "2"));
            c.Post("/order/order_end.aspx");
            Assert.Equal("王五|天津天津和平路|59.7|3|王五", site.Sql("select recname,recaddress,o.price,m.count,u.name from tb_mc_order o join tb_mc_ordermore m on m.orderid=o.id join tb_mc_user u on u.id=o.userid where o.recname='王五'"));
            Assert.Contains("/order/order_views.aspx?id=", c.Get("/member/member_order.aspx"));
            // The temporary member's password is not the fixed value 123456.
            Assert.NotEqual("123456", site.Sql("select userpwd from tb_mc_user where name='王五'"));
        }
    }
}

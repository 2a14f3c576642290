/*
 * Exercises the public storefront over HTTP: product lists, product pages with viewing history,
 * the class map, news and help articles, the failed-login message page and the cart. AddProduct
 * and the article posts create data through the script service and read ids back with Sql. The
 * list test inserts filler rows and deletes them afterwards, so later tests on the shared database
 * see the seeded catalog again. Each test starts with a new Client, so no cookies carry over
 * between tests.
 */
using Xunit;

namespace Site.Tests
{
    /// <summary>MVC storefront: catalog, content pages and cart.</summary>
    [Collection("site")]
    public class StorefrontTests
    {
        private readonly SiteFixture site;
        public StorefrontTests(SiteFixture site) { this.site = site; }

        private string AddProduct(Client c, string name)
        {
            // The service replies success:'true' on save. Img_Big begins with a comma, and the
            // product page shows the path after it as the image source.
            Assert.Contains("success:'true'", c.Post("/mcscriptmanageservices/addproduct", "ProductName", name, "ClassId", "4", "Price", "123", "State", "1", "Stock", "5", "Brand", "1", "Img_Big", ",/upload/" + name + ".jpg", "Intro", name + "简介", "Content", name + "详情", "BuyCount", "0"));
            // Looks the new id up by name, so each test has to use a name no other product has.
            return site.Sql("select id from tb_mc_product where productname='" + name + "'");
        }

        [Fact]
        public void List_ShowsClassProductsOrderingsKeywordSearchAndBadIds()
        {
            Client c = new Client(site);
            AddProduct(c, "列表相机");
            // Listing class 3 with the tejia ordering must show the product just added to class 4
            // between two seeded products, and must leave out one seeded product.
            string html = c.Get("/index/list?id=3&action=tejia");
            Assert.Contains("&gt;&gt;数码&gt;", html);
            Assert.Contains("<SPAN>服装</SPAN>", html);
            Assert.Contains("title='手机'", html);
            Assert.Contains("/upload/ad/list.jpg", html);
            Assert.True(html.IndexOf("手机保护壳") < html.IndexOf("列表相机") && html.IndexOf("列表相机") < html.IndexOf("智能手机"));
            Assert.Contains("<img src=\"/upload/列表相机.jpg\"", html);
            Assert.DoesNotContain("男士衬衫", html);
            // A keyword matches part of a name; a keyword with no match gives the empty-result
            // text with status 200.
            html = c.Get("/index/list?keyword=" + System.Uri.EscapeDataString("列表相"));
            Assert.Contains("列表相机", html);
            Assert.DoesNotContain("智能手机", html);
            Assert.Contains("没有找到相关商品", c.Get("/index/list?keyword=zzz"));
            Assert.Equal(System.Net.HttpStatusCode.OK, c.Status);
            // A non-numeric class id still returns 200.
            c.Get("/index/list?id=abc");
            Assert.Equal(System.Net.HttpStatusCode.OK, c.Status);
            // Twelve filler products are inserted with a recursive CTE. Page 2 of the action=new
            // listing must then link product 1, with the closing quote keeping id 1 from matching
            // 10 and up. The fillers are deleted afterwards.
            site.Sql("with recursive n(i) as (select 1 union all select i+1 from n where i<12) insert into tb_mc_product (productname, classid, price) select '填充'||i, 4, 1 from n");
            Assert.Contains("/index/views?productid=1\"", c.Get("/index/list?action=new&page=2"));
            site.Sql("delete from tb_mc_product where productname like '填充%'");
        }

        [Fact]
        public void Views_ShowsProductWithBuyFormAndRecordsHistory()
        {
            Client c = new Client(site);
            string id = AddProduct(c, "详情相机");
            // The page shows the name, the price 123, a buy form posting the product id to
            // /cart/buy, and a favourite link.
            string html = c.Get("/index/views?productid=" + id);
            Assert.Contains("<h1>详情相机</h1>", html);
            Assert.Contains("￥123", html);
            Assert.Contains("<form action=\"/cart/buy\" method=\"post\"><input type=\"hidden\" name=\"id\" value=\"" + id + "\"", html);
            Assert.Contains("/member/fav?id=" + id, html);
            Assert.Contains("<font color='#FF0000'>手机</font>", html);
            // Opening product 1 next lists the product viewed before it in the history box.
            html = c.Get("/index/views?productid=1");
            Assert.Contains("<dl id=\"his\"><DD><a href='/index/views?Productid=" + id + "'", html);
            Assert.Contains("商品不存在", c.Get("/index/views?productid=999"));
            // A name containing markup appears HTML-encoded in the history's alt attribute on the
            // next page viewed.
            c.Get("/index/views?productid=" + AddProduct(c, "<i>标签</i>"));
            Assert.Contains("alt='&lt;i&gt;标签&lt;/i&gt;'", c.Get("/index/views?productid=1"));
        }

        [Fact]
        public void ClassMap_ShowsClassesAndLeftBoxes()
        {
            // The class map links class 3 to its list page and shows its subclasses.
            string html = new Client(site).Get("/index/allmc3classmpa");
            Assert.Contains("href = '/index/list?id=3' >数码</a>", html);
            Assert.Contains("title='男装'>男装</a>", html);
            Assert.Contains("<SPAN >智能手机</SPAN>", html);
        }

        [Fact]
        public void NewsAndHelp_ShowArticleListArticleAndHelpPage()
        {
            Client c = new Client(site);
            // Articles are added to class 11 and to help class 103 through the script service.
            Assert.Contains("success:'true'", c.Post("/mcscriptmanageservices/addarticle", "Name", "新品发布会", "Classid", "11", "Content", "发布会内容", "flag", "1"));
            Assert.Contains("success:'true'", c.Post("/mcscriptmanageservices/addarticle", "Name", "退换货说明", "Classid", "103", "Content", "七天无理由退换", "flag", "1"));
            string id = site.Sql("select id from tb_mc_article where name='新品发布会'");
            // The news list for class 11 shows the new article and a seeded one, leaves out one
            // seeded article, and reports three entries.
            string html = c.Get("/index/newscenter?id=11");
            Assert.Contains("<a href=\"/index/newsmcviews?id=" + id + "\">新品发布会</a>", html);
            Assert.Contains("智能手机选购指南", html);
            Assert.DoesNotContain("商城开业公告", html);
            Assert.Contains("共3条 <b>1</b>", html);
            html = c.Get("/index/newsmcviews?id=" + id);
            Assert.Contains("<h1>新品发布会</h1>", html);
            Assert.Contains("发布会内容", html);
            // A non-numeric id gives the not-found text rather than an error page.
            Assert.Contains("文章不存在", c.Get("/index/newsmcviews?id=abc"));
            // The help page shows the class 103 article and a link to help page 104; a bad id
            // shows the empty-content text.
            html = c.Get("/index/helpviews?id=103");
            Assert.Contains("七天无理由退换", html);
            Assert.Contains("<A class=hm-1 href='/index/helpviews?id=104'>购物流程</A>", html);
            Assert.Contains("暂无内容", c.Get("/index/helpviews?id=abc"));
        }

        [Fact]
        public void ShowMessage_ShowsMessageAndScriptsOfFailedLogin()
        {
            Client c = new Client(site);
            string html = c.Post("/member/member_login", "email", "nobody@example.com", "pwd", "bad");
            Assert.Equal("/index/showmessage", c.Location.AbsolutePath.ToLower());
            Assert.Contains("用户名或密码错误", html);
            // Both the button and a five-second timer send the user back to the login page; inside
            // the attribute the apostrophes are encoded as &#39;.
            Assert.Contains("onclick=\"location.href=&#39;/Member/Member_Login&#39;; \"", html);
            Assert.Contains("setTimeout(function () {  location.href='/Member/Member_Login';  }, 5000)", html);
        }

        [Fact]
        public void Cart_BuysTwoProductsThenModifiesAndDeletesLines()
        {
            Client c = new Client(site);
            // A new client starts with an empty cart, and deleting from it leaves it empty.
            Assert.Contains("购物车是空的", c.Get("/cart/cart"));
            Assert.Contains("购物车是空的", c.Get("/cart/cartdel?id=1"));
            // yansecm holds two quoted parts, colour then size. The size may arrive wrapped in a
            // SPAN, and the cart shows it as plain XL.
            c.Post("/cart/buy", "id", "1", "count", "2", "yansecm", "\"红色\"\"<SPAN id=sku-select-size>XL</SPAN>\"");
            string html = c.Post("/cart/buy", "id", "3", "count", "1", "yansecm", "\"默认\"\"均码\"");
            Assert.Contains("/cart/cart", c.Location.AbsolutePath);
            // The line total is price times count: 99 x 2 = 198.
            Assert.Contains("男士衬衫</a></td><td>红色</td><td>XL</td><td>￥99</td><td>2</td><td>￥198</td>", html);
            Assert.Contains("智能手机</a></td><td>默认</td><td>均码</td><td>￥1999</td><td>1</td>", html);
            // After cartmod with id 1 the first product is gone and the second remains.
            html = c.Get("/cart/cartmod?id=1");
            Assert.DoesNotContain("男士衬衫", html);
            Assert.Contains("智能手机", html);
            // Deleting the last line empties the cart, and cartmod on an empty cart keeps it
            // empty.
            Assert.Contains("购物车是空的", c.Get("/cart/cartdel?id=3"));
            Assert.Contains("购物车是空的", c.Get("/cart/cartmod?id=3"));
            Assert.Contains("/cart/cart", c.Get("/cart/index"));
        }
    }
}

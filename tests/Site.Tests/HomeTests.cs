/*
 * Checks that both home pages, the MVC route "/" and the WebForms page default.aspx, render the
 * same seeded classes, products, articles, promotions and ad image.
 */
using Xunit;

namespace Site.Tests
{
    [Collection("site")]
    public class HomeTests
    {
        private readonly SiteFixture site;
        public HomeTests(SiteFixture site) { this.site = site; }

        [Fact]
        public void MvcHome_ShowsSeededClassesProductsArticlesAndAds()
        {
            string html = new Client(site).Get("/");
            // The class link format tells the two pages apart: /index/list?id=1 here,
            // /list.aspx?id=1 on the WebForms page.
            Assert.Contains("/index/list?id=1'><SPAN>服装</SPAN>", html);
            Assert.Contains("男士衬衫", html);
            Assert.Contains("商城开业公告", html);
            Assert.Contains("春季新品上架", html);
            Assert.Contains("男装满200减30", html);
            Assert.Contains("/upload/ad/index1.jpg", html);
            Assert.Contains("本周特惠，全场包邮", html);
        }

        [Fact]
        public void MallHome_ShowsSeededClassesProductsArticlesAndAds()
        {
            string html = new Client(site).Get("/default.aspx");
            Assert.Contains("/list.aspx?id=1'><SPAN>服装</SPAN>", html);
            Assert.Contains("男士衬衫", html);
            Assert.Contains("商城开业公告", html);
            Assert.Contains("春季新品上架", html);
            Assert.Contains("男装满200减30", html);
            Assert.Contains("/upload/ad/index1.jpg", html);
            Assert.Contains("本周特惠，全场包邮", html);
        }
    }
}

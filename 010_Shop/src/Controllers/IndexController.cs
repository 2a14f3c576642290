/*
 * Builds the storefront pages. Most actions create the model helpers they need, gather HTML
 * fragments, tables or ad records from them, and hand these to the view under TempData and
 * ViewData keys that the view reads back by name. The product list and the news center share one
 * paging recipe: the page number and page size give a skip count, optional class and keyword
 * clauses are appended to a filter string, and the returned total gives the page count. The
 * product detail action rewrites the lastview cookie, a comma-separated list of viewed product
 * ids. The list, detail and sidebar actions read that cookie to build the browsing-history panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using Shop.Models;
using System.Data;
using MODEL;



namespace Shop.Controllers
{

    /// <summary>
    /// 主页及后台基础控制器
    /// </summary>
    public class IndexController : Controller
    {

        /// <summary>
        /// Home page. It fills ten TempData slots with pre-rendered HTML from the class, product,
        /// article and ad helpers, plus one slot with the list of ad records.
        /// </summary>
        public ActionResult Index()
        {

            //网站分类与及分类下的限制推荐商品
            MClassModels _MClassModels = new MClassModels();
            //商品信息相关
            ProductModels _ProductModels = new ProductModels();
            //文章相关
            MArticleModels _MArticleModels = new MArticleModels();
            //广告
            MAdModels _MadModels = new MAdModels();

            List<MAD> mList = new List<MAD>();

            string HtmlForIndexClass = _MClassModels.GetClassForIndex();

            string HtmlForIndexPstr_product_new = _ProductModels.GetProductNew();

            string HtmlForIndexPstr_product_hot = _ProductModels.GetProductHot();

            string HtmlForIndexGonggao = _MArticleModels.GetIndexGonggao();

            string HtmlForIndexNews = _MArticleModels.GetIndexNews();

            string HtmlForIndexTehui = _MArticleModels.GetIndexTehui();

            string HtmlForIndexMidAd = _MadModels.GetIndexMidAd();

            string HtmlForIndexMidAdtxt = _MadModels.GetIndexMidAdtxt();

            string HtmlForIndexPrductlist = _ProductModels.GetIndexPrductlist();

            string HtmlForIndexTproduct = _ProductModels.GetIndexTproduct();

            // The empty list created above is replaced wholesale by the helper's result.
            mList = _MadModels.GetIndexAD();


            // Key names do not follow the variable names; for example, HtmlForIndexMidAdtxt goes
            // to str_html_index_adtext_minhua and HtmlForIndexMidAd goes to
            // str_htm_index_ad_midhuan. The view looks these up by exact string, so keep both
            // sides in step when renaming.
            TempData["str_html_index_adtext_minhua"] = HtmlForIndexMidAdtxt;
            TempData["str_html_index_classmap"] = HtmlForIndexClass;
            TempData["str_html_index_product_new"] = HtmlForIndexPstr_product_new;
            TempData["str_html_index_product_hot"] = HtmlForIndexPstr_product_hot;
            TempData["str_html_index_gonggao"] = HtmlForIndexGonggao;
            TempData["str_html_index_news"] = HtmlForIndexNews;
            TempData["str_html_index_tehui"] = HtmlForIndexTehui;
            TempData["str_htm_index_ad_midhuan"] = HtmlForIndexMidAd;

            TempData["list_mad"] = mList;
            TempData["str_htm_product_main"] = HtmlForIndexPrductlist;
            TempData["str_htm_purduct_tejia_button"] = HtmlForIndexTproduct;


            return View();
        }

        /// <summary>
        /// 商品信息
        /// </summary>
        /// <returns></returns>
        public ActionResult List()
        {
            // The class id is optional. When present it is normalised through int.TryParse, so a
            // non-numeric value such as "abc" becomes "0" rather than staying empty, and only a
            // plain integer reaches the class lookup and the SQL filter.
            string id = Request["id"] == null ? string.Empty : Request["id"].ToString();
            if (!string.IsNullOrEmpty(id))
            {
                int classId;
                int.TryParse(id, out classId);
                id = classId.ToString();
            }
            // Selects the sort order in the switch below; an absent action is treated as empty.
            string action = Request["action"] == null ? string.Empty : Request["action"].ToString();



            MClassModels _MClassModels = new MClassModels();

            string daohang = string.Empty;

            // With no class id the breadcrumb is only a home link; otherwise the class helper
            // builds the path for that id.
            daohang = string.IsNullOrEmpty(id) ? "<A class=hp href='/'>首页</A>" : _MClassModels.GetPathById(id);

            TempData["str_daohang_list"] = daohang;

            // A missing cookie or a null value both give an empty history string.
            string strlastview = Request.Cookies["lastview"] == null ? "" : Request.Cookies["lastview"].Value ?? "";

            ProductModels _ProductModels = new ProductModels();


            // Passes the limit 7 and the raw cookie list to the helper that renders the
            // browsing-history panel.
            string lstHtml = _ProductModels.GetProductHisLeft(7, strlastview);
            ViewData["html_str_newsmcview_left_his"] = lstHtml;


            // Builds the class panel for the selected id (possibly empty or "0"); the next call
            // builds the full class list for the left column.
            string leftClassInfo = _MClassModels.GetListClassInfo(id);

            string leftstrhtml = _MClassModels.GetListClassAll();

            TempData["str_html_left_allclass"] = leftstrhtml;
            TempData["str_html_left_class_list"] = leftClassInfo;

            //底部商品列表
            string downTable = string.Empty;

            //广告位
            MAdModels _MadModels = new MAdModels();

            MAD _mAd = new MAD();

            _mAd = _MadModels.GetListAd();

            TempData["ListAdTop"] = _mAd;

            // Paging values are kept as strings and converted with Convert.ToInt32 wherever
            // arithmetic is needed; a page holds 12 products.
            string pagesize = "12";
            string skipnum = "0";
            string pagecount = "0";
            string fiter = "";
            string totalcount = "0";

            string nowpage = "0";

            // The page defaults to "1" when absent.
            nowpage = Request["page"] == null ? "1" : Request["page"].ToString();
            string keyword = Request["keyword"] == null ? string.Empty : Request["keyword"].ToString();


            ProductModels _Product = new ProductModels();

            // Skip count = (page − 1) × size, so page 3 with size 12 skips 36 rows. A non-numeric
            // page makes Convert.ToInt32 throw a FormatException here.
            skipnum = Convert.ToString(Convert.ToInt32(nowpage) * Convert.ToInt32(pagesize) - Convert.ToInt32(pagesize));


            // Page "1" already gives 0 from the formula; this pins the value for that case.
            if (nowpage == "1")
            {
                skipnum = "0";
            }





            if (!string.IsNullOrEmpty(id))
            {
                // Restricts results to the id list that GetIdList returns for this class.
                fiter = fiter + " and classid in (" + _MClassModels.GetIdList(id) + ") ";
            }

            if (!string.IsNullOrEmpty(keyword))
            {
                // Matches the keyword anywhere in productname. Single quotes are doubled, so
                // O'Neil becomes O''Neil inside the literal.
                fiter = fiter + " and productname like '%" + keyword.Replace("'", "''") + "%' ";
            }

            string orderby = "";
            //sql 指定排序
            switch (action)
            {
                case "new":
                    orderby = "order by id desc";
                    break;

                case "hot":
                    orderby = "order by buycount desc,id desc";
                    break;

                case "tejia":
                    orderby = "order by price asc ,id desc";
                    break;

                default:
                    orderby = " order by id desc ";
                    break;
            }




            // totalcount is passed by ref, and its value after the call is what the page count
            // below is computed from.
            DataTable _dt = _Product.GetProductList(skipnum, ref totalcount, orderby, fiter, pagesize);


            //读取信息列表
            //总页数


            pagecount = "0";
            // Computes the page count as total ÷ size rounded up. With size 12: a total of 25
            // gives 25 % 12 = 1, so 25 / 12 + 1 = 3. A total of 24 gives exactly 2. A total of 5
            // gives 5 / 12 = 0, which is below 1, so "1". A total of 0 gives 0 % 12 = 0, so "0".
            pagecount = Convert.ToInt32(totalcount) % Convert.ToInt32(pagesize) == 0 ? (Convert.ToInt32(totalcount) / Convert.ToInt32(pagesize)).ToString() : Convert.ToInt32(totalcount) / Convert.ToInt32(pagesize) < 1 ? "1" : (Convert.ToInt32(totalcount) / Convert.ToInt32(pagesize) + 1).ToString();

            // The view gets the rows, the total, the page data and the filter inputs. id here is
            // the normalised value, so a non-numeric id arrives as "0".
            TempData["listdt"] = _dt;
            TempData["countt"] = totalcount;
            TempData["id"] = id;
            TempData["action"] = action;
            TempData["page"] = nowpage;
            TempData["pagesize"] = pagesize;
            TempData["pagecount"] = pagecount;
            TempData["keyword"] = keyword;

            return View();
        }

        /// <summary>
        /// 商品详细
        /// </summary>
        /// <returns></returns>
        public ActionResult Views()
        {


            // Product id from the request, or empty if absent. The check uses "Productid" and the
            // read uses "productid"; both reach the same entry because request collections compare
            // names case-insensitively.
            string productid = string.Empty;

            if (Request["Productid"] != null)
            {
                productid = Request["productid"].ToString();
            }


            string strlastview = Request.Cookies["lastview"] == null ? "" : Request.Cookies["lastview"].Value.ToString();


            ProductModels _ProductModels = new ProductModels();
            //类别相关
            MClassModels _MClassModels = new MClassModels();

            // The product's Classid drives the breadcrumb, class sidebar and related-products list
            // below, and its Id heads the rebuilt history cookie.
            MProduct _mProduct = _ProductModels.GetProductById(productid);



            string strHtmlLeftAllClass = _MClassModels.GetListClassAll();


            string strHtmlLeftTopViews = _MClassModels.GetViewsPathById(_mProduct.Classid.ToString());


            string strHtmlLeftClassViews = _MClassModels.GetViewsLeft(_mProduct.Classid.ToString());



            string strHtmlDownList = _ProductModels.GetProductListForViewDown(_mProduct.Classid.ToString());



            //历史观看

            string lstHtml = _ProductModels.GetProductHisLeft(7, strlastview);




            TempData["str_html_left_top_views"] = strHtmlLeftTopViews;
            TempData["str_html_left_class_views"] = strHtmlLeftClassViews;
            TempData["views_str_html_left_allclass"] = strHtmlLeftAllClass;

            TempData["str_html_down_product_list"] = strHtmlDownList;

            TempData["str_html_left_his_views"] = lstHtml;

            ViewData["mpurduct"] = _mProduct;




            //记录Cookie
            System.Text.StringBuilder stbCookie = new System.Text.StringBuilder();
            //不管有没有Cookie值，添加上现在的ProductId
            stbCookie.Append(_mProduct.Id);

            // The new cookie value puts the current id first, then the old entries in their order.
            // Viewing 9 with "5,3" stores "9,5,3". Repeats are kept, so viewing 5 with "5,3"
            // stores "5,5,3".
            if (!string.IsNullOrEmpty(strlastview))
            {

                string[] strlv = strlastview.Split(',');

                int i = 0;
                foreach (string sstr in strlv)
                {
                    // The check runs before appending, so indexes 0 to 100 get through. That keeps
                    // at most 101 old entries plus the current id, 102 in all.
                    if (i > 100)
                    {
                        break;
                    }
                    stbCookie.Append(",");
                    stbCookie.Append(sstr);
                    i++;
                }

            }



            // The Response.Cookies indexer adds the cookie to the response if it is not there yet.
            // No Expires is set here, so browsers treat it as a session cookie.
            HttpContext.Response.Cookies["lastview"].Value = stbCookie.ToString();


            return View();
        }


        /// <summary>
        /// 分类导航页
        /// </summary>
        /// <returns></returns>
        public ActionResult AllMC3ClassMpa()
        {

            // Class map page: one HTML block from the class helper plus hot, new and history
            // product sidebars, each built with the limit 7.
            string strlastview = Request.Cookies["lastview"] == null ? "" : Request.Cookies["lastview"].Value ?? "";


            //栏目页
            MClassModels _classModels = new MClassModels();

            string clsshtml = _classModels.GetClassInfoForClassMap();

            TempData["ClassMapStrHtml"] = clsshtml;

            DataTable _dt = new DataTable();


            MArticleModels _MArticleModels = new MArticleModels();

            ProductModels _ProductModels = new ProductModels();
            //浏览的本产品ID含左侧浏览历史的产品 强制刷新

            string strHtmlForleftHot = _ProductModels.GetProductHotLeft(7);

            string strHtmlForleftNews = _ProductModels.GetProductnewLeft(7);

            string lstHtml = _ProductModels.GetProductHisLeft(7, strlastview);


            ViewData["html_str_newsmcview_left_hot"] = strHtmlForleftHot;

            ViewData["html_str_newsmcview_left_new"] = strHtmlForleftNews;

            ViewData["html_str_newsmcview_left_his"] = lstHtml;




            return View();
        }


        /// <summary>
        /// Renders its view with no data prepared.
        /// </summary>
        public ActionResult ShowMessage()
        {



            return View();
        }

        /// <summary>
        /// Article list using the same paging recipe as List, but with 10 per page. Here the order
        /// clause goes into the filter string itself, and an empty or unknown action adds no
        /// ordering.
        /// </summary>
        public ActionResult NewsCenter()
        {


            string id = Request["id"] == null ? string.Empty : Request["id"].ToString();
            if (!string.IsNullOrEmpty(id))
            {
                int classId;
                int.TryParse(id, out classId);
                id = classId.ToString();
            }
            string action = Request["action"] == null ? string.Empty : Request["action"].ToString();

            string pagesize = "10";
            string skipnum = "0";
            string pagecount = "0";
            string fiter = "";
            string totalcount = "0";

            string nowpage = "0";

            nowpage = Request["page"] == null ? "1" : Request["page"].ToString();
            string keyword = Request["keyword"] == null ? string.Empty : Request["keyword"].ToString();


            MClassModels _MClassModels = new MClassModels();

            // Same skip formula as List; page 2 with size 10 skips 10.
            skipnum = Convert.ToString(Convert.ToInt32(nowpage) * Convert.ToInt32(pagesize) - Convert.ToInt32(pagesize));


            if (nowpage == "1")
            {
                skipnum = "0";
            }

            if (!string.IsNullOrEmpty(id))
            {
                // Uses the same class and keyword clauses as the product list.
                fiter = fiter + " and classid in (" + _MClassModels.GetIdList(id) + ") ";
            }

            if (!string.IsNullOrEmpty(keyword))
            {
                fiter = fiter + " and productname like '%" + keyword.Replace("'", "''") + "%' ";
            }

            //sql 指定排序
            switch (action)
            {
                // Appends the ordering after the where clauses, so GetArticleAll receives
                // conditions and sort as one string.
                case "new":
                    fiter += "order by id desc";
                    break;

                case "hot":
                    fiter += "order by buycount desc";
                    break;

                case "tejia":
                    fiter += "order by price asc";
                    break;
            }



            DataTable _dt = new DataTable();

            MArticleModels _MArticleModels = new MArticleModels();
            // totalcount is passed by ref and is then used for the page count.
            _dt = _MArticleModels.GetArticleAll(skipnum, ref totalcount, fiter, pagesize);

            //读取信息列表
            //总页数
            string totalpagecount = "0";
            // Same rounding-up rule as List; 35 articles at 10 per page give 35 / 10 + 1 = 4.
            totalpagecount = Convert.ToInt32(totalcount) % Convert.ToInt32(pagesize) == 0 ? (Convert.ToInt32(totalcount) / Convert.ToInt32(pagesize)).ToString() : Convert.ToInt32(totalcount) / Convert.ToInt32(pagesize) < 1 ? "1" : (Convert.ToInt32(totalcount) / Convert.ToInt32(pagesize) + 1).ToString();


            // These keys end in "new", so they stay separate from the product list's keys.
            TempData["counttnew"] = totalcount;
            TempData["idnew"] = id;
            TempData["actionnew"] = action;
            TempData["pagenew"] = nowpage;
            TempData["pagesizenew"] = pagesize;
            TempData["pagecountnew"] = totalpagecount;
            TempData["keywordnew"] = keyword;

            string strlastview = Request.Cookies["lastview"] == null ? "" : Request.Cookies["lastview"].Value ?? "";


            ProductModels _ProductModels = new ProductModels();
            //浏览的本产品ID含左侧浏览历史的产品 强制刷新

            string strHtmlForleftHot = _ProductModels.GetProductHotLeft(7);

            string strHtmlForleftNews = _ProductModels.GetProductnewLeft(7);

            string lstHtml = _ProductModels.GetProductHisLeft(7, strlastview);

            // The article table goes to ViewData, not TempData like the paging values above.
            ViewData["newsmcvires"] = _dt;


            ViewData["html_str_newsmcview_left_hot"] = strHtmlForleftHot;

            ViewData["html_str_newsmcview_left_new"] = strHtmlForleftNews;

            ViewData["html_str_newsmcview_left_his"] = lstHtml;


            return View();
        }


        /// <summary>
        /// 文章详情
        /// </summary>
        /// <returns></returns>
        public ActionResult NewsMcViews()
        {

            // Article detail. The id defaults to "0" and is parsed with TryParse, so a missing or
            // non-numeric id becomes 0.
            DataTable _dt = new DataTable();
            string id = Request["id"] == null ? "0" : Request["id"].ToString();

            string strlastview = Request.Cookies["lastview"] == null ? "" : Request.Cookies["lastview"].Value ?? "";

            MArticleModels _MArticleModels = new MArticleModels();

            ProductModels _ProductModels = new ProductModels();
            //浏览的本产品ID含左侧浏览历史的产品 强制刷新

            string strHtmlForleftHot = _ProductModels.GetProductHotLeft(7);

            string strHtmlForleftNews = _ProductModels.GetProductnewLeft(7);

            string lstHtml = _ProductModels.GetProductHisLeft(7, strlastview);

            int articleId;
            int.TryParse(id, out articleId);

            // Only the parsed integer enters the condition; for example, ?id=12 gives " id=12".
            _dt = _MArticleModels.GetArticleByFiter("", " id=" + articleId);

            ViewData["newsmcvires"] = _dt;


            ViewData["html_str_newsmcview_left_hot"] = strHtmlForleftHot;

            ViewData["html_str_newsmcview_left_new"] = strHtmlForleftNews;

            ViewData["html_str_newsmcview_left_his"] = lstHtml;



            return View();
        }


        /// <summary>
        /// Help page. The id names a help class, and the article query asks for " top 1 " of the
        /// articles with that classid, shown next to the help class menu and the three product
        /// sidebars.
        /// </summary>
        public ActionResult HelpViews()
        {

            string id = Request["id"] == null ? "" : Request["id"].ToString();

            string strlastview = Request.Cookies["lastview"] == null ? "" : Request.Cookies["lastview"].Value ?? "";

            string strHtmlleftClass = string.Empty;

            MClassModels _MClassModels = new MClassModels();

            string helpclass = _MClassModels.GetHelpviews();

            DataTable _dt = new DataTable();



            MArticleModels _MArticleModels = new MArticleModels();

            ProductModels _ProductModels = new ProductModels();
            //浏览的本产品ID含左侧浏览历史的产品 强制刷新

            string strHtmlForleftHot = _ProductModels.GetProductHotLeft(7);

            string strHtmlForleftNews = _ProductModels.GetProductnewLeft(7);

            string lstHtml = _ProductModels.GetProductHisLeft(7, strlastview);

            // A missing or non-numeric id parses to 0, giving the condition classid=0.
            int helpClassId;
            int.TryParse(id, out helpClassId);

            _dt = _MArticleModels.GetArticleByFiter(" top 1 ", " classid=" + helpClassId);

            ViewData["helpviews"] = _dt;


            ViewData["html_str_newsmcview_left_hot"] = strHtmlForleftHot;

            ViewData["html_str_newsmcview_left_new"] = strHtmlForleftNews;

            ViewData["html_str_newsmcview_left_his"] = lstHtml;

            TempData["str_helpview_left_class"] = helpclass;


            return View();
        }

    }
}

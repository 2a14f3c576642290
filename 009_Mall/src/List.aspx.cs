/*
 * Drives the product list page. It reads the class id, sort action, page number and keyword from
 * the request, then builds the breadcrumb, recent-view list, class menus and ad model. It asks
 * ProductModels.GetProductList for one page of rows. The total returned through countt then sets
 * pagecount. All results sit in public fields that the markup reads.
 */
using System;
using System.Data;

namespace Mall
{
    public partial class List : System.Web.UI.Page
    {
        protected Top headuc;
        protected Footer footeruc;
        public string str_daohang = string.Empty;
        //最最近浏览
        public string html_str_newsmcview_left_his = string.Empty;
        //列表页左边栏目
        public string str_html_left_class_list = string.Empty;
        public string str_html_left_allclass = string.Empty;
        public MODEL.MAD modelad = new MODEL.MAD();
        //产品
        public DataTable dt = new DataTable();
        public string keyword = string.Empty;
        /// <summary>
        /// Paging values are kept as strings and converted with Convert.ToInt32 at each use; the
        /// page size is fixed at 12.
        /// </summary>
        public string pagesize = "12";
        public string start = "0";
        public string endid = "0";
        public string fiter = "";
        public string countt = "0";
        public string page = "0";
        public string id = string.Empty;
        public string action = string.Empty;
        public string pagecount = "0";
        protected void Page_Load(object sender, EventArgs e)
        {
            //产品搜索 参数处理
            id = Request["id"] == null ? string.Empty : Request["id"].ToString();
            action = Request["action"] == null ? string.Empty : Request["action"].ToString();
            //左边栏目
            var _bllmclass = new BLL.Models.MClassModels();
            //生成导航
            str_daohang = string.IsNullOrEmpty(id) ? "<A class=hp href='/'>首页</A>" : _bllmclass.GetPathById(id);
            //最近浏览
            var productHisiid = Request.Cookies["lastview"] == null ? "" : Request.Cookies["lastview"].Value;
            var bllpro = new Shop.Models.ProductModels();
            html_str_newsmcview_left_his = bllpro.GetProductHisLeft(7, productHisiid);

            //获得栏目菜单列表
            str_html_left_class_list = _bllmclass.GetListClassInfo(id);
            //获得全部栏目列表
            str_html_left_allclass = _bllmclass.GetListClassAll();

            string str_adname = string.Empty;
            //分页数
            var bllmad = new Shop.Models.MAdModels();
            modelad = bllmad.GetListAd();

            page = Request["page"] == null ? "1" : Request["page"].ToString();
            keyword = Request["keyword"] == null ? string.Empty : Request["keyword"].ToString();

            var _bllpro = new Shop.Models.ProductModels();
            // The start offset is (page − 1) × pagesize; page 3 gives 3×12−12 = 24. A page value
            // that is not numeric makes Convert.ToInt32 throw.
            start = Convert.ToString(Convert.ToInt32(page) * Convert.ToInt32(pagesize) - Convert.ToInt32(pagesize));
            if (page == "1")
            {
                start = "0";
            }

            //查询条件
            if (!string.IsNullOrEmpty(id))
            {
                // Each condition is appended as a separate " and ..." clause, so with both id and
                // keyword the filter holds two clauses. The class condition covers every id
                // returned by GetIdList.
                fiter += " and classid in (" + _bllmclass.GetIdList(id) +") ";
            }
            if (!string.IsNullOrEmpty(keyword))
            {
                // Doubling single quotes keeps the keyword inside the quoted literal; O'Neil
                // becomes like '%O''Neil%'.
                fiter += " and productname like '%" + keyword.Replace("'", "''") + "%' ";
            }
            //排序条件
            string strOrder = "";
            // "new", "hot" and "tejia" pick their own ordering. Any other action, including an
            // empty one, falls back to descending id.
            switch (action)
            {
                case "new":
                    strOrder = "order by id desc";
                    break;
                case "hot":
                    strOrder = "order by buycount desc,id desc";
                    break;
                case "tejia":
                    strOrder = "order by price asc ,id desc";
                    break;
                default:
                    strOrder = " order by id desc ";
                    break;
            }
            // countt is passed by ref, and the value it holds afterwards is treated as the total
            // row count for paging.
            dt = _bllpro.GetProductList(start, ref countt, strOrder, fiter, pagesize);
            //计算页数
            pagecount = Convert.ToInt32(countt) % Convert.ToInt32(pagesize) == 0 ? (Convert.ToInt32(countt) / Convert.ToInt32(pagesize)).ToString() :
                  (Convert.ToInt32(countt) / Convert.ToInt32(pagesize) < 1 ?
                     "1" : (Convert.ToInt32(countt) / Convert.ToInt32(pagesize)) + 1 + "");



        }
    }
}

/*
 * Lists articles a page at a time. Request parameters become a paging offset and a filter text of
 * SQL fragments, and the side panels get hot, new and recently viewed products.
 * MArticleModels.GetArticleAll fills the public DataTable dt and, through its ref argument, the
 * total count countt for the markup.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BLL.Models;
using Shop.Models;
using MClassModels = BLL.Models.MClassModels;

namespace Mall
{
    public partial class NewsCenter : System.Web.UI.Page
    {
        protected Top headuc;
        protected Footer footeruc;

        public DataTable dt = new DataTable();
        public string id = string.Empty;
        public string action = string.Empty;
        public string pagesize = string.Empty;
        public string start = string.Empty;
        public string fiter = string.Empty;
        public string countt = string.Empty;
        public string page = string.Empty;
        public string keyword = string.Empty;

        public string html_str_newsmcview_left_hot = string.Empty;
        public string html_str_newsmcview_left_new = string.Empty;
        public string html_str_newsmcview_left_his = string.Empty;
       
        protected void Page_Load(object sender, EventArgs e)
        {
            #region 初始化参数
            id = Request["id"] == null ? string.Empty : Request["id"].ToString();
            action = Request["action"] == null ? string.Empty : Request["action"].ToString();
            pagesize = "10";
            start = "0";
            fiter = "";
            countt = "0";
            page = "0";
            // page defaults to "1"; a non-numeric value makes Convert.ToInt32 throw below.
            page = Request["page"] == null ? "1" : Request["page"].ToString();
            string keyword = Request["keyword"] == null ? string.Empty : Request["keyword"].ToString();
            #endregion
            #region 分页数据
            BLL.Models.MClassModels MClassModels = new BLL.Models.MClassModels();

            // The offset is (page - 1) × pagesize, so page 3 with pagesize 10 gives start 20; page
            // 1 gives 0, both by the formula and by the check that follows.
            start = Convert.ToString(Convert.ToInt32(page) * Convert.ToInt32(pagesize) - Convert.ToInt32(pagesize));
            if (page == "1")
            { start = "0"; }
            if (!string.IsNullOrEmpty(id))
            {
                // Each condition is added as a fragment beginning with "and"; the class condition
                // takes its id list from MClassModels.GetIdList(id).
                fiter += " and classid in (" + MClassModels.GetIdList(id) + ") ";
            }
            if (!string.IsNullOrEmpty(keyword))
            {
                // Single quotes are doubled so the keyword stays inside the quoted like pattern;
                // for example, it's becomes it''s.
                fiter += " and productname like '%" + keyword.Replace("'", "''") + "%' ";
            }
            // The ordering clause is appended after every condition. An unknown or empty action
            // adds no ordering.
            switch (action)
            {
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
            #endregion
            string html_str_bottom = "0";
            html_str_bottom = (Convert.ToInt32(countt) % Convert.ToInt32(pagesize) == 0) ? (Convert.ToInt32(countt) / Convert.ToInt32(pagesize)).ToString() : ((Convert.ToInt32(countt) / Convert.ToInt32(pagesize)) < 1) ? "1" : (Convert.ToInt32(countt) / Convert.ToInt32(pagesize) + 1).ToString();

            #region hots
            // The lastview cookie holds the recently viewed list passed to GetProductHisLeft; each
            // side panel asks for 7 entries.
            string hislist;
            hislist = Request.Cookies["lastview"] == null ? "" : Request.Cookies["lastview"].Value;

            Shop.Models.MArticleModels MArticleModels = new Shop.Models.MArticleModels();
            Shop.Models.ProductModels ProductModels = new Shop.Models.ProductModels();

            html_str_newsmcview_left_hot = ProductModels.GetProductHotLeft(7);
            html_str_newsmcview_left_new = ProductModels.GetProductnewLeft(7);
            html_str_newsmcview_left_his = ProductModels.GetProductHisLeft(7, hislist);

            #endregion
            #region 数据列
            // countt goes in as "0" and comes back by ref with the count that GetArticleAll
            // reports.
            dt = MArticleModels.GetArticleAll(start, ref countt, fiter, pagesize);
            #endregion

           
        }
    }

}

/*
 * Fills the help page's public fields for the markup. These are the left help-class menu from
 * MClassModels and three product lists of seven each (hot, newest, and recently viewed, from the
 * "lastview" cookie). dt receives the first article of the class named by the "id" request value.
 */
using System;
using System.Data;

namespace Mall
{
    public partial class HelpViews : System.Web.UI.Page
    {
        protected Top headuc;
        protected Footer footeruc;
        //最热
        public string html_str_newsmcview_left_hot = string.Empty;
        //最新
        public string html_str_newsmcview_left_new = string.Empty;
        //最最近浏览
        public string html_str_newsmcview_left_his = string.Empty;
        public string help_title_top = string.Empty;
        //列表页左边栏目
        public string str_helpview_left_class = string.Empty;
        public DataTable dt = new DataTable();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Request["id"] is looked up across the query string, form, cookies and server
            // variables, and "" is used when it is absent.
            string id = Request["id"] == null ? "" : Request["id"].ToString();

            //最近浏览
            string productHisiid = Request.Cookies["lastview"] == null ? "" : Request.Cookies["lastview"].Value;
            string str_pro = string.Empty;

            //保存左边的栏目
            var _bllmclass = new BLL.Models.MClassModels();
            str_helpview_left_class = _bllmclass.GetHelpviews();

            dt = new DataTable();
            Shop.Models.MArticleModels bllarticle = new Shop.Models.MArticleModels();
            //推荐产品: 最新 最热 最近浏览
            Shop.Models.ProductModels productbll = new Shop.Models.ProductModels();

            html_str_newsmcview_left_hot = productbll.GetProductHotLeft(7);

            html_str_newsmcview_left_new = productbll.GetProductnewLeft(7);

            // The raw "lastview" cookie value is passed on unchanged, or an empty string when the
            // cookie is absent.
            html_str_newsmcview_left_his = productbll.GetProductHisLeft(7, productHisiid);

            //得到帮助信息
            int classid;
            // TryParse leaves classid at 0 when id is empty or not numeric, so the condition
            // becomes "classid=0".
            int.TryParse(id, out classid);
            // The first argument limits the result to one row; the second is the condition text
            // built from the parsed classid.
            dt = bllarticle.GetArticleByFiter(" top 1 ", " classid=" + classid);
        }
    }
}

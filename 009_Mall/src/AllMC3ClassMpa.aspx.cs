/*
 * Builds the category map page. It fetches the category map HTML and three side product lists
 * (hot, new and recently viewed) into public string fields, requesting each list with the argument
 * 7. The recently viewed list comes from the "lastview" cookie.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BLL.Models;
using Shop.Models;
using MClassModels = BLL.Models.MClassModels;
namespace Mall
{
    public partial class AllMC3ClassMpa : System.Web.UI.Page
    {
        protected Top headuc;
        protected Footer footeruc;
        public string str_html = string.Empty;
        public string html_str_newsmcview_left_hot = string.Empty;
        public string html_str_newsmcview_left_new = string.Empty;
        public string html_str_newsmcview_left_his = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
           // A missing cookie becomes an empty string, so GetProductHisLeft receives a string
           // rather than null.
           string hislist =Request.Cookies["lastview"]==null?"":Request.Cookies["lastview"].Value;
           MClassModels bll = new MClassModels();
            str_html = bll.GetClassInfoForClassMap();
            System.Data.DataTable dt = new System.Data.DataTable();
            MArticleModels bllnews = new MArticleModels();

            ProductModels bll_product = new ProductModels();
            html_str_newsmcview_left_hot = bll_product.GetProductHotLeft(7);
            html_str_newsmcview_left_new = bll_product.GetProductnewLeft(7);
            html_str_newsmcview_left_his = bll_product.GetProductHisLeft(7,hislist);
        }
    }
}

/*
 * Home page that gathers its content blocks from four business objects into public fields. These
 * are the category HTML, the new and hot product HTML, the article blocks from GetIndexGonggao,
 * GetIndexNews and GetIndexTehui, two mid-page advert blocks, the main product list, the
 * GetIndexTproduct block, and a list of MAD records. Each value is fetched once per request, and
 * no call depends on another's result.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BLL.Models;
using Shop.Models;
using MClassModels = BLL.Models.MClassModels;
namespace Mall
{
    public partial class _Default : System.Web.UI.Page
    {
        public string str_html_class = string.Empty;
        public string str_html_Product_new = string.Empty;
        public string str_html_product_hot = string.Empty;
        public string str_html_index_gonggao = string.Empty;
        public string str_html_index_news = string.Empty;
        public string str_html_index_tehui = string.Empty;
        public string str_htm_index_ad_midhuan = string.Empty;
        public string str_html_index_adtext_minhua = string.Empty;
        public string str_htm_product_main = string.Empty;
        public string str_htm_purduct_tejia_button = string.Empty;
        public List<MODEL.MAD> list_mad=new List<MODEL.MAD>();
        protected Top headuc;
        protected Footer footeruc;
        protected void Page_Load(object sender, EventArgs e)
        {

            MClassModels bll_class=new MClassModels();
            ProductModels bll_product=new ProductModels();
            MArticleModels bll_article = new MArticleModels();
            MAdModels bll_ad = new MAdModels();
            str_html_class = bll_class.GetClassForIndex();
            str_html_Product_new = bll_product.GetProductNew();
            str_html_product_hot = bll_product.GetProductHot();
            str_html_index_gonggao = bll_article.GetIndexGonggao();
            str_html_index_news = bll_article.GetIndexNews();
            str_html_index_tehui = bll_article.GetIndexTehui();
            str_htm_index_ad_midhuan = bll_ad.GetIndexMidAd();
            str_html_index_adtext_minhua = bll_ad.GetIndexMidAdtxt();
            str_htm_product_main = bll_product.GetIndexPrductlist();
            str_htm_purduct_tejia_button = bll_product.GetIndexTproduct();
            // Unlike the other blocks, these adverts come back as a List of MAD objects rather
            // than a string.
            list_mad = bll_ad.GetIndexAD();
           
        }
    }
}

/*
 * Shows one article. The side panels get hot, new and recently viewed products, and the article
 * row is loaded into dt by its id.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Mall
{
    public partial class NewsMcViews : System.Web.UI.Page
    {
        protected Top headuc;
        protected Footer footeruc;

        public DataTable dt = new DataTable();
        public string html_str_newsmcview_left_hot = string.Empty;
        public string html_str_newsmcview_left_new = string.Empty;
        public string html_str_newsmcview_left_his = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            dt = new DataTable();
            string id;
            id = Request["id"] == null ? "0" : Request["id"].ToString();

            string cookles;
            // The recently viewed list comes from the lastview cookie and is empty when the cookie
            // is absent.
            cookles = Request.Cookies["lastview"] == null ? "" : Request.Cookies["lastview"].Value;

            Shop.Models.MArticleModels MArticleModels = new Shop.Models.MArticleModels();
            Shop.Models.ProductModels ProductModels = new Shop.Models.ProductModels();

            html_str_newsmcview_left_hot =   ProductModels.GetProductHotLeft(7);
            html_str_newsmcview_left_new =   ProductModels.GetProductnewLeft(7);
            html_str_newsmcview_left_his =   ProductModels.GetProductHisLeft(7,cookles);

            int articleId;
            // TryParse leaves articleId at 0 when id is not a whole number, so the filter always
            // holds an integer; for example, "12abc" gives " id=0".
            int.TryParse(id, out articleId);
            dt = MArticleModels.GetArticleByFiter("", " id=" + articleId);
        }
    }

}

/*
 * Product detail page. It loads the product named by the productid request value and fills public
 * HTML strings from MClassModels and ProductModels calls keyed by the product's class id. It also
 * fills a viewing-history block from the lastview cookie, then puts the current product at the
 * front of that cookie.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using BLL.Models;
using Shop.Models;
using MClassModels = BLL.Models.MClassModels;
using MODEL;
using System.Text;

namespace Mall
{
    public partial class Views : System.Web.UI.Page
    {
        public MProduct mpurduct = new MProduct();
        public string str_html_left_allclass = string.Empty;
        public string str_html_left_top_views = string.Empty;
        public string str_html_left_class_views = string.Empty;
        public string str_html_down_product_list = string.Empty;
        public string str_html_left_his_views = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            string pid = string.Empty;
            if (Request["Productid"] != null)
            {
                // Request lookups ignore key case, so Productid and productid read the same value.
                pid = Request["productid"].ToString();
            }

            string lasthis = Request.Cookies["lastview"] == null ? "" : Request.Cookies["lastview"].Value.ToString();
            ProductModels productview = new ProductModels();
            MClassModels cmms = new MClassModels();
            mpurduct = productview.GetProductById(pid);
            str_html_left_allclass = cmms.GetListClassAll();
            str_html_left_top_views = cmms.GetViewsPathById(mpurduct.Classid.ToString());
            str_html_left_class_views = cmms.GetViewsLeft(mpurduct.Classid.ToString());
            str_html_down_product_list = productview.GetProductListForViewDown(mpurduct.Classid.ToString());
            // History is built from the incoming cookie, before the current product is added.
            str_html_left_his_views = productview.GetProductHisLeft(7, lasthis);

            
            //记录lastview
            StringBuilder sb = new StringBuilder();
            // The current id goes first, followed by up to 101 earlier entries. For example, pid 8
            // with cookie "5,3" gives "8,5,3". Repeat views add the id again, because duplicates
            // are not removed.
            sb.Append(pid);
            if (!string.IsNullOrEmpty(lasthis))
            {
                string[] hisarr = lasthis.Split(',');
                int i = 0;
                foreach (string item in hisarr)
                {
                    if (i > 100)
                        break;
                    sb.Append(",");
                    sb.Append(item);
                    i++;
                }
            }
            // No expiry is set, so the browser keeps this cookie only for its session.
            Response.Cookies["lastview"].Value = sb.ToString();


        }
    }
}

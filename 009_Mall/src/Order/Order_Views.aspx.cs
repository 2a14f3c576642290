/*
 * Shows the lines of one order as HTML table rows. The order is loaded by the "id" request value,
 * and its line rows are fetched only when the order's user id matches the logged-in member's id;
 * otherwise dt stays empty and no rows are built. Each line is joined with its product to give a
 * linked name, two option cells, the price and the quantity.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Shop.Models;
using System.Data;
using System.Text;
namespace Mall.Order
{
    public partial class Order_Views : System.Web.UI.Page
    {
        protected Top headuc;
        protected UserCenter_Left centerleftmenu;
        public string member_order_view_Listall_html = string.Empty;
        protected Footer footeruc;
        protected void Page_Load(object sender, EventArgs e)
        {
            string id = Request["id"] == null ? "" : Request["id"].ToString();
            MOrderModels bll_order = new MOrderModels();
            ProductModels bll = new ProductModels();
            StringBuilder sb = new StringBuilder();
            MODEL.MOrder model = new MODEL.MOrder();
            model = bll_order.GetorderById(id);
            MemberModels bll_user = new MemberModels();
            string userid = bll_user.GetUserIdByName(bll_user.CheckUserId());
            DataTable dt = new DataTable();
            // The ids are compared as strings, so the check passes only when both print
            // identically.
            if (model.Userid.ToString() == userid)
            {
                dt = bll_order.GetOrderMoreById(id);
            }
            
            foreach (DataRow row in dt.Rows)
            {
                MODEL.MProduct model_p = new MODEL.MProduct();
                model_p = bll.GetProductById(row["productid"].ToString());


                sb.Append("<tr bgcolor='#FFFFFF' height='30'><td align='center' valign='middle'>");
                sb.Append("<a href='/index/views?productid=" + model_p.Id + "'>");
                sb.Append(HttpUtility.HtmlEncode(model_p.ProductName));
                sb.Append("</a></td><td>");
                // ProductMoreInfo holds two option values joined by {$yc$}. For example,
                // "red{$yc$}XL" fills the two cells with red and XL. A value without the separator
                // has no s[1].
                string[] s =row["ProductMoreInfo"].ToString().Split(new string[] { "{$yc$}" }, StringSplitOptions.None);
                sb.Append(HttpUtility.HtmlEncode(s[0]));
                sb.Append("</td><td>");
                sb.Append(HttpUtility.HtmlEncode(s[1]));
                sb.Append("</td><td>");
                // The price shown comes from the current product record, not from the order line.
                sb.Append(model_p.Price);
                sb.Append("</td><td>");
                sb.Append(row["count"]);
                sb.Append("</td></tr>");
            
            }
            member_order_view_Listall_html = sb.ToString();
        }
    }
}

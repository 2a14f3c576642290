/*
 * Writes HTML table rows for an order's line items. For each row from GetOrderMoreById, it loads
 * the product and emits five cells: a link to the product view page, the product name, the two
 * parts of ProductMoreInfo, the product price, and the row's count. Only these rows are written,
 * with no surrounding table.
 */
using System;
using System.Data;
using System.Text;
using MODEL;
using BLL;
using Shop.Models;

namespace Mall.MCScriptManageServices
{
    public partial class GetOrderMoreInfo : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            string id = Request["id"] == null ? "0" : Request["id"].ToString();
            string s = string.Empty;
            MOrderModels morder = new MOrderModels();
            ProductModels productbll = new ProductModels();
            StringBuilder sb = new StringBuilder();
            MOrder torder = new MOrder();
            torder = morder.GetorderById(id);
            DataTable dt = new DataTable();
            dt = morder.GetOrderMoreById(id);
            foreach (DataRow item in dt.Rows)
            {
                MProduct tpro = new MProduct();
                tpro = productbll.GetProductById(item["productid"].ToString());
                sb.Append("<tr><td >");
                sb.Append("<a href='/index/views?productid=");
                sb.Append(tpro.Id.ToString());
                sb.Append("'>");
                // Name text and ProductMoreInfo parts are HTML-encoded before they are placed into
                // the markup.
                sb.Append(System.Web.HttpUtility.HtmlEncode(tpro.ProductName));
                sb.Append("</a></td><td>");
                string colmore = item["ProductMoreInfo"].ToString();
                // Splits at "{$yc$}", so "2{$yc$}x" gives rr[0] "2" and rr[1] "x". A value without
                // the separator has no rr[1].
                string[] rr = colmore.Split(new string[] { "{$yc$}" }, StringSplitOptions.None);

                sb.Append(System.Web.HttpUtility.HtmlEncode(rr[0]));
                sb.Append("</td><td>");
                sb.Append(System.Web.HttpUtility.HtmlEncode(rr[1]));
                sb.Append("</td><td>");
                sb.Append(tpro.Price);
                sb.Append("</td><td>");
                sb.Append(item["count"].ToString());
                sb.Append("</td></tr>");
            }
            s = sb.ToString();

            //订单扩展
            MOrderModels mod = new MOrderModels();
            Response.Write(s);

        }
    }
}

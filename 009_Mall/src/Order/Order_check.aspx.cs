/*
 * Order confirmation step. It takes the order header that the address step saved in
 * Session["model_order"] and records the chosen payment type and label. It then rebuilds the cart
 * from the "cart" cookie into plists and writes the price and point totals onto the order. Without
 * a session order, it sends the user back to the address page.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Shop.Models;
using MODEL;
namespace Mall.Order
{
    public partial class Order_Check : System.Web.UI.Page
    {
        protected Top headuc;
        protected Footer footeruc;
        public List<MModelProductListHelper> plists = new List<MModelProductListHelper>();
        protected void Page_Load(object sender, EventArgs e)
        {
            
             MemberModels bll = new MemberModels();
             string Memberid = bll.CheckUserIdOrder();
             string payid= Request["payid"]==null?"":Request["payid"].ToString();
             string linbank=Request["linbank"]==null?"0":Request["linbank"].ToString();
             MODEL.MOrder model_order=new MODEL.MOrder();
             model_order = (MODEL.MOrder)Session["model_order"];
             if (model_order == null)
             {
                 // Response.Redirect ends the response, so execution never reaches the code below
                 // with a null order.
                 Response.Redirect("/order/order_address.aspx");
             }
             MPayMModels bll_pay = new MPayMModels();
             model_order.Paytype=Convert.ToInt32(linbank);
             // "web" looks up the payment name by the linbank id, and "bank" uses a fixed bank
             // transfer label. Any other payid leaves PayInfo as it was.
             if (payid=="web")
             {
                 model_order.PayInfo=bll_pay.GetPayNameById(linbank);
             }
             else if (payid=="bank")
             {
                 model_order.PayInfo = "银行电汇";
             }
            string cookValue = string.Empty;
            cookValue = Request.Cookies["cart"] == null ? "" : Request.Cookies["cart"].Value.ToString();
            cookValue = Server.UrlDecode(cookValue);
            // Cart entries are comma-separated, each shaped pid{$s$}count{$yc$}"colour""size". For
            // example, 12{$s$}2{$yc$}"red""XL" gives product 12, count 2, colour red and size XL
            // once spaces and quotes are stripped.
            string[] orArry = cookValue.Split(',');
            int intPoint = 0;
            decimal decPrice = 0;
            foreach (string info in orArry)
            {
                MModelProductListHelper p = new MModelProductListHelper();
                string[] u = info.Split(new string[] { "{$s$}" }, StringSplitOptions.None);
                string pid = u[0];
                string paras=u[1];
                string[] pp = paras.Split(new string[] { "{$yc$}" }, StringSplitOptions.None);
                string countbuy = pp[0];
                string pp3 = pp[1].Replace(" ", "");
                string[] v = pp3.Split(new string[] { "\"\"" }, StringSplitOptions.None);
                string yanse = v[0].Replace("\"", "");
                string cima = v[1].Replace("\"", "");
                ProductModels bll_product = new ProductModels();
                MODEL.MProduct product =
                    new MODEL.MProduct();
                p.Priductid = Convert.ToInt32(pid);
                p.CountBuy = Convert.ToInt32(countbuy);
                // Entries with a count below 1 are skipped, so they add nothing to plists or to
                // the totals.
                if (p.CountBuy < 1)
                {
                    continue;
                }
                p.Cima = cima;
                p.Yanse = yanse;
                product = bll_product.GetProductById(p.Priductid.ToString());
                p.Model_product = product;
                intPoint = intPoint + Convert.ToInt32(product.Point) * Convert.ToInt32(p.CountBuy);
                // Each entry adds unit value times count. For example, a product priced 10.50 with
                // 5 points, bought twice, adds 21.00 to the price and 10 to the points.
                decPrice = decPrice + product.Price * Convert.ToInt32(p.CountBuy);
                plists.Add(p);
            }
            model_order.Price=decPrice;
            model_order.Point = intPoint;
        }
    }
}

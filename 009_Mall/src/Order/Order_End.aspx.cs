/*
 * Finishes checkout from the MOrder that Order_Login leaves in Session["model_order"]. The order
 * is given the member's user id, a new order number and the current time, then saved with
 * CreateOrder. It is read back by order number to learn its id, and one MorderMore line is created
 * per cart cookie entry. The session order is cleared after saving, so a reload does not save it
 * again. The cart cookie is expired at the end whether or not an order was present.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Shop.Models;

namespace Mall.Order
{
    public partial class Order_End : System.Web.UI.Page
    {
        protected Top headuc;
        protected Footer footeruc;

        protected void Page_Load(object sender, EventArgs e)
        {
            MODEL.MOrder modelorder = new MODEL.MOrder();
            Shop.Models.MemberModels MemberModels = new Shop.Models.MemberModels();
            string user = MemberModels.CheckUserIdOrder();
            // Casting a null session value gives null without error, and the null check below then
            // skips the whole block.
            modelorder = (MODEL.MOrder)Session["model_order"];
            
            if (Session["model_order"] != null)
            {
                modelorder.Userid = Convert.ToInt32(MemberModels.GetUserIdByName(user));

                // The order number joins the local time to the second, written with hh as a
                // 12-hour clock, a random number below 100000 and a six-digit random number, in
                // that order.
                user = DateTime.Now.ToString("yyyyMMddhhmmss");
                Random rnd = new Random();
                user = user + rnd.Next(100000); 
                modelorder.OrderNum = user + rnd.Next(100000, 999999).ToString();

                Shop.Models.MOrderModels modelorerm = new Shop.Models.MOrderModels();
                modelorder.OrderTime = DateTime.Now;
                modelorerm.CreateOrder(modelorder);
                Session["model_order"] = null;

                DataTable dt = new DataTable();
                // The new order's id is taken from the first row matching the order number just
                // saved.
                dt = modelorerm.GetOrderByFiter("ordernum='" + modelorder.OrderNum.ToString() + "' ");
                string OrderIds = dt.Rows[0]["id"].ToString();


                string cart = string.Empty;
                cart = Request.Cookies["cart"] == null ? "" : Request.Cookies["cart"].Value.ToString();
                cart = Server.UrlDecode(cart);
                string[] plist;
                char[] chr3 ={ ',' };
                // The URL-decoded cart text is split on commas. Each entry containing {$s$} is one
                // product line; other entries are skipped.
                plist = cart.Split(chr3);
                if (plist.Length == 0)
                {
                    plist[0] = cart;
                }
                for (int ii = 0; ii < plist.Length; ii++)
                {
                    string item = plist[ii].ToString();
                    if (item.IndexOf("{$s$}") < 0)
                    {
                    }
                    else
                    {
                        string[] arrys1, arrys2,arrys3;
                        string ProductIds;
                        string Counts, yanse, cima;
                        string productMoreInfo;


                        // Entry layout as parsed below: product id, {$s$}, count, {$yc$}, then two
                        // values each wrapped in double quotes. For example,
                        // 12{$s$}2{$yc$}"red""XL" gives product 12, count 2 and ProductMoreInfo
                        // red{$yc$}XL.
                        arrys1 = item.Split(new string[] { "{$s$}" }, StringSplitOptions.None);

                        ProductIds = arrys1[0];

                        arrys2 = arrys1[1].Split(new string[] { "{$yc$}" }, StringSplitOptions.None);

                        Counts = arrys2[0];
                        // Lines with a count below 1 are skipped, so zero-quantity entries add
                        // nothing to the order.
                        if (Convert.ToInt32(Counts) < 1)
                        {
                            continue;
                        }
                        // Spaces are removed before splitting, so neither quoted value keeps them.
                        string str5 = arrys2[1].Replace(" ", "");
                        arrys3 = str5.Split(new string[] { "\"\"" }, StringSplitOptions.None);

                        yanse = arrys3[0].Replace("\"", "");
                        cima = arrys3[1].Replace("\"", "");
                        productMoreInfo = yanse + "{$yc$}" + cima;

                      
                        MODEL.MorderMore modelm = new MODEL.MorderMore();
                        modelm.OrderId =Convert.ToInt32(OrderIds);
                        modelm.Productid = Convert.ToInt32(ProductIds);
                        modelm.OrderTiem = DateTime.Now;
                        // Every line gets the fixed text "j" for SessionId, Content and Intro, a
                        // Price of 0 and a Point of 1; OrderId ties it to the saved order.
                        modelm.SessionId = "j";
                        modelm.Content = "j";
                        modelm.Intro = "j";
                        modelm.Price = Convert.ToDecimal("0.0");
                        modelm.Point = 1;
                        modelm.Count = Convert.ToInt32(Counts);
                        modelm.ProductMoreInfo = productMoreInfo;

                        modelorerm.CreateOrderMore(modelm);
                    }

                }
            }
            // Setting Expires to now makes the browser drop the cart cookie; this runs even when
            // no order was in the session.
            Response.Cookies["cart"].Expires = DateTime.Now;
        }

    }
    
 



}

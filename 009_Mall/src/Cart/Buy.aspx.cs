/*
 * Adds a posted product to a cart kept in the "cart" cookie, then always redirects to the cart
 * page, whether or not anything was posted. Each cart entry has the form
 * "id{$s$}count{$yc$}attributes". Entries are joined by commas and the whole line is URL-encoded.
 * Cart.aspx.cs and CartMod.aspx.cs parse this same layout.
 */
using System;
using System.Text;

namespace Mall.Cart
{
    public partial class Buy : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string productid = string.Empty;
            string count = string.Empty;
            string yanse = string.Empty;
            string cookiesline = string.Empty;
            //保存
            if (Request.Form["id"] != null)
            {
                productid = Request.Form["id"].ToString();
                // Assumes "count" and "yansecm" are posted together with "id".
                count = Request.Form["count"].ToString();
                yanse = Request.Form["yansecm"].ToString();

                // Removes the span wrapper tags that can surround the posted attribute text,
                // leaving only the text itself.
                yanse = yanse.Replace("<SPAN id=sku-select-size>", "").Replace("</SPAN>", "");

                //构建cookie => 商品ID{$s$}数量{$yc$}属性
                StringBuilder sbbuy = new StringBuilder();
                StringBuilder sbline = new StringBuilder();
                cookiesline = Request.Cookies["cart"] == null ? string.Empty : Request.Cookies["cart"].Value.ToString();
                // The stored value is URL-encoded, so it is decoded before new text is appended;
                // the result is encoded again when written back.
                cookiesline = Server.UrlDecode(cookiesline);
                sbline = new StringBuilder();

                //={$yc$}分割属性
                sbbuy.Append(count);
                sbbuy.Append("{$yc$}");
                sbbuy.Append(yanse);


                // The first entry is written bare and later ones after a comma. For example,
                // "90{$s$}1{$yc$}a" plus product 5 with count 2 and attributes b gives
                // "90{$s$}1{$yc$}a,5{$s$}2{$yc$}b". Buying the same product twice adds a second
                // entry rather than raising the count.
                if (string.IsNullOrEmpty(cookiesline))
                {
                    //第一次
                    sbline.Append(productid);
                    sbline.Append("{$s$}");
                    sbline.Append(sbbuy.ToString());
                }
                else
                {
                    //后面 
                    sbline.Append(cookiesline);
                    sbline.Append(",");
                    sbline.Append(productid);
                    sbline.Append("{$s$}");
                    sbline.Append(sbbuy.ToString());
                }
                //转换符号
                Response.Cookies["cart"].Value = Server.UrlEncode(sbline.ToString());
            }
            Response.Redirect("/cart/cart.aspx");
        }
    }
}

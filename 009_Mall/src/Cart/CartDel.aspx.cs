/*
 * Removes one product from the cart cookie and then redirects to the cart page. The cookie holds
 * comma-separated entries, and each entry starts with a numeric product id followed by the {$s$}
 * separator. Entries whose id differs from the id query value are kept and joined again.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Text;

namespace Mall.Cart
{
    public partial class CartDel : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string id = Request.QueryString["id"] == null ? "0" : Request.QueryString["id"].ToString();
            string cart = Request.Cookies["cart"].Value == "" ? string.Empty : Request.Cookies["cart"].Value.ToString();
            cart = Server.UrlDecode(cart);
            
            string[] cartstr = cart.Split(',');
            StringBuilder sb = new StringBuilder();
            string old = string.Empty;
            foreach (string item in cartstr)
            {
                 string cartone =  item.Split(new string[] { "{$s$}" }, StringSplitOptions.None)[0].ToString();
                 // A missing id compares as 0. An entry whose leading part is not numeric makes
                 // Convert.ToInt32 throw.
                 if (Convert.ToInt32(id) != Convert.ToInt32(cartone))
                 {
                     sb.Append(item);
                     sb.Append(",");
                 }
            }
            old = sb.ToString();
            if (old.Length > 0)
            {
                // Drops the trailing comma, so "3{$s$}1,5{$s$}2," becomes "3{$s$}1,5{$s$}2". If
                // every entry was removed, the cookie is set to an empty string.
                old = old.Substring(0, old.Length - 1);
            }
            
            Response.Cookies["cart"].Value = Server.UrlEncode(old);
            Response.Redirect("/cart/cart.aspx");
        }
    }
}

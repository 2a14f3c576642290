/*
 * Removes from the "cart" cookie every entry whose product id equals the "id" query value. It
 * writes the remaining entries back in the same URL-encoded, comma-joined layout and redirects to
 * the cart page.
 */
using System;
using System.Text;

namespace Mall.Cart
{
    public partial class CartMod : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            string _id = Request.QueryString["id"] == null ? string.Empty : Request.QueryString["id"].ToString();
            // Assumes the "cart" cookie is present in the request.
            string _oldcookies = Request.Cookies["cart"].Value == "" ? string.Empty : Request.Cookies["cart"].Value.ToString();
            _oldcookies = Server.UrlDecode(_oldcookies);
            string[] cookarr = _oldcookies.Split(new char[] { ',' });
            StringBuilder saveitems = new StringBuilder();
            string saveline = string.Empty;
            foreach (string item in cookarr)
            {
                // The product id is the text before "{$s$}". Every entry with a matching id is
                // dropped, including repeats added by separate purchases.
                string strPid = item.Split(new string[] { "{$s$}" }, StringSplitOptions.None)[0].ToString();
                //不是要删除的保存到cookies
                if (_id != strPid)
                {
                    saveitems.Append(item);
                    saveitems.Append(",");
                }
            }
            //要保存的cookies
            saveline = saveitems.ToString();
            // Trims the trailing comma, so "a,b," becomes "a,b". If every entry was removed, the
            // cookie is written back as an empty value.
            if (saveline.Length > 0)
            {
                saveline = saveline.Substring(0, saveline.Length - 1);
            }
            Response.Cookies["cart"].Value = Server.UrlEncode(saveline);
            Response.Redirect("/cart/cart.aspx");
        }
    }
}

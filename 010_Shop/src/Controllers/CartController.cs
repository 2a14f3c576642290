/*
 * Keeps a shopping cart entirely in one url-encoded cookie named "cart", with no server-side
 * storage. Buy appends an entry built from posted form fields. Cart decodes the cookie into a list
 * of product helpers, each filled with product data for the view. CartDel and CartMod rebuild the
 * cookie without the entries that match a query-string id. Entries are joined by commas and each
 * has the form id{$s$}count{$yc$}options, so every action must decode and split with the same
 * separators the writer used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Shop.Models;
using BLL;
using System.Text;
using MODEL;

namespace Shop.Controllers
{
    public class CartController : Controller
    {
        //
        // GET: /Cart/

        public ActionResult Index()
        {
            return View();
        }
        //购物车页面

        public ActionResult Cart()
        {
            String cartPid = string.Empty;

            // An absent cookie yields an empty string. That splits into one empty entry, which the
            // loop below skips, so an empty cart renders an empty list.
            cartPid = HttpContext.Request.Cookies["cart"] == null ? "" : HttpContext.Request.Cookies["cart"].Value.ToString();

            // Buy, CartDel and CartMod store the value url-encoded, so it is decoded before
            // splitting on the raw separators.
            cartPid = HttpContext.Server.UrlDecode(cartPid);
            string[] aa = cartPid.Split(',');                //以逗号分隔开

            if (aa.Length == 0)                                 //如果值为空
            {
                aa[0] = cartPid;
            }

            List<MModelProductListHelper> ModelProductListHelper = new List<MModelProductListHelper>();
            foreach (String b in aa)
            {
                #region
                // Entries without the {$s$} separator, including the empty string from a missing
                // cookie, are ignored rather than parsed.
                if (b.IndexOf("{$s$}") < 0)
                {
                    continue;
                }

                MModelProductListHelper ModelProduct = new MModelProductListHelper();
                // For an entry such as 12{$s$}2{$yc$}..., bb[0] is the product id "12" and bb[1]
                // holds the count and the option text.
                String[] bb = b.Split(new string[] { "{$s$}" }, StringSplitOptions.None);   //以分隔符 分开
                string pid = bb[0];

                String cc = bb[1];
                String[] dd = cc.Split(new string[] { "{$yc$}" }, StringSplitOptions.None);
                // dd[1] must exist, so each stored entry needs the {$yc$} marker or the indexing
                // below throws.
                string buycount = dd[0];
                //切开尺码和颜色 , 以Js分隔符后 sku-select-brand , sku-select-color , sku-select-size
                String[] ddd = dd[1].Replace(" ", "").Split(new string[] { "\"\"" }, StringSplitOptions.None);
                // Spaces were removed and the option text split on two consecutive double quotes.
                // For example "red" "XL" becomes "red""XL", which splits into "red and XL";
                // stripping the remaining quotes gives color red and size XL. Without such a pair
                // ddd[1] does not exist and the next line throws.
                string colorstr = ddd[0].Replace("\"","");      //颜色
                string size = ddd[1].Replace("\"", "");         //尺码

                ProductModels Product = new ProductModels();
                MODEL.MProduct Model_Product = new MProduct();
                // Convert.ToInt32 throws a FormatException if the stored id or count is not
                // numeric, and that ends the whole page.
                ModelProduct.Priductid = Convert.ToInt32(pid);
                ModelProduct.CountBuy = Convert.ToInt32(buycount);
                ModelProduct.Cima = size;
                ModelProduct.Yanse = colorstr;
                // Each entry costs one product lookup; duplicate ids in the cookie become separate
                // list items with separate lookups.
                Model_Product = Product.GetProductById(ModelProduct.Priductid.ToString());
                ModelProduct.Model_product = Model_Product;
                ModelProductListHelper.Add(ModelProduct);
                #endregion
            }
            // The view reads the list from ViewData under the key "plist".
            ViewData["plist"] = ModelProductListHelper;
            return View();
        }
        //加入购物车
        [ValidateInput(false)]
        public ActionResult Buy()
        {
            string id = string.Empty;               //产品id
            string count = string.Empty;            //购物数量
            string cima = string.Empty;             // 尺码
            string yanse = string.Empty;            //颜色
            // Nothing is written unless an id is posted; count and yansecm are then read without
            // null checks, so both must be present in that post.
            if (HttpContext.Request.Form["id"] != null)
            {
                id = HttpContext.Request.Form["id"].ToString();
                count = HttpContext.Request.Form["count"].ToString();
                yanse = HttpContext.Request.Form["yansecm"].ToString();       ////颜色
                // The posted option text may carry span markup around the size, and these exact
                // tag strings are removed. ValidateInput(false) on this action is what lets such
                // markup through, since request validation would otherwise reject form values
                // containing tags.
                yanse = yanse.Replace("<SPAN id=sku-select-size>", "").Replace("</SPAN>", "");
                StringBuilder qq = new StringBuilder();
                string aa = string.Empty;                             //购物车中的所有值
                aa = HttpContext.Request.Cookies["cart"] == null ? string.Empty : HttpContext.Request.Cookies["cart"].Value.ToString();

                aa = HttpContext.Server.UrlDecode(aa);                //反解密URL
                StringBuilder bb = new StringBuilder();

                // qq builds count{$yc$}options, the part of an entry that follows the {$s$}
                // marker.
                qq.Append(count);
                qq.Append("{$yc$}");
                qq.Append(yanse);

                // A new entry is appended even when the same product id is already in the cart, so
                // adding a product twice gives two entries.
                if (String.IsNullOrEmpty(aa))
                {
                    bb.Append(id);
                    bb.Append("{$s$}");
                    bb.Append(qq.ToString());
                }
                else
                {
                    // Existing entries are kept verbatim and the new one is joined with a comma,
                    // e.g. 5{$s$}1{$yc$}a becomes 5{$s$}1{$yc$}a,7{$s$}2{$yc$}b.
                    bb.Append(aa);
                    bb.Append(",");
                    bb.Append(id);
                    bb.Append("{$s$}");
                    bb.Append(qq.ToString());
                }

                // Indexing Response.Cookies creates the cookie if absent; no expiry is set here,
                // so it lasts only for the browser session.
                HttpContext.Response.Cookies["cart"].Value = HttpContext.Server.UrlEncode(bb.ToString());
            }
            // Every path, including a post without an id, ends on the cart page.
            return RedirectToAction("cart", "cart");
        }
        //购物车删除
        public ActionResult CartDel()
        {

            // A missing id defaults to "0", which only removes entries whose id text is exactly
            // "0".
            string id = Request.QueryString["id"] == null ? "0" : Request.QueryString["id"].ToString();             //接收的ID

            string aa = Request.Cookies["cart"] == null ? string.Empty : Request.Cookies["cart"].Value.ToString();
            aa = HttpContext.Server.UrlDecode(aa);                //反解密URL
            string[] bb = aa.Split(',');                //以逗号分隔开

            StringBuilder cc = new StringBuilder();
            string dd = string.Empty;
            foreach (string b in bb)
            {
                string ee = b;
                // The part before {$s$} is compared as text, so "07" and "7" differ; an entry
                // without the marker compares as its whole text. Every entry with a matching id is
                // dropped, not just the first.
                string tempstr = ee.Split(new string[] { "{$s$}" }, StringSplitOptions.None)[0].ToString();
                if (id != tempstr)
                {
                    cc.Append(b);
                    cc.Append(",");
                }
            }
            dd = cc.ToString();

            // The loop leaves a trailing comma, which is cut here; when every entry was removed
            // the cookie becomes an empty string.
            if (dd.Length > 0)
            {
                dd = dd.Substring(0, dd.Length - 1);
            }

            HttpContext.Response.Cookies["cart"].Value = HttpContext.Server.UrlEncode(dd);

            return RedirectToAction("cart", "cart");
        }
        //修改购数量
        public ActionResult CartMod()
        {
            string id = Request.QueryString["id"] == null ? string.Empty : Request.QueryString["id"].ToString();                 //接收的ID
            string aa = Request.Cookies["cart"] == null ? string.Empty : Request.Cookies["cart"].Value.ToString();
            aa = HttpContext.Server.UrlDecode(aa);                //反解密URL
            // As in CartDel, entries whose id text equals the query id are left out and the rest
            // are rejoined. A missing id defaults to an empty string, which matches only empty
            // entries.
            string[] bb = aa.Split(',');                //以逗号分隔开
            StringBuilder cc = new StringBuilder();
            string dd = string.Empty;
            foreach (string b in bb)
            {
                string ee = b;
                string tempstr = ee.Split(new string[] { "{$s$}" }, StringSplitOptions.None)[0].ToString();
                if (id != tempstr)
                {
                    cc.Append(b);
                    cc.Append(",");

                }
            }
            dd = cc.ToString();
            // Removes the trailing comma, leaving an empty string when nothing remains.
            dd = dd.Length > 0 ? dd.Substring(0, dd.Length - 1) : dd;
            HttpContext.Response.Cookies["cart"].Value = HttpContext.Server.UrlEncode(dd);
            return RedirectToAction("cart", "cart");
        }
    }
}

/*
 * Rebuilds the cart from the "cart" cookie. Each comma-separated entry is split into product id,
 * quantity and the yanse and cima attribute parts. The product is loaded through ProductModels,
 * and each result is collected into plists for the markup.
 */
using System;
using System.Collections.Generic;
using MODEL;

namespace Mall.Cart
{
    public partial class Cart : System.Web.UI.Page
    {
        protected Top headuc;
        protected Footer footeruc;
        /// <summary>
        /// Gets one item per well-formed cookie entry, in cookie order; duplicate product entries
        /// stay separate.
        /// </summary>
        public List<MModelProductListHelper> plists = new List<MModelProductListHelper>();
        public string[] plist;
        protected void Page_Load(object sender, EventArgs e)
        {
            string cartPid = string.Empty;
            cartPid = Request.Cookies["cart"] == null ? "" : Request.Cookies["cart"].Value.ToString();
            cartPid = Server.UrlDecode(cartPid);
            //ID,ID 转换成数组
            plist = cartPid.Split(',');

            if (plist.Length == 0)
            {
                plist[0] = cartPid;
            }
            //迭代数据
            foreach (var str in plist)
            {
                // Entries without "{$s$}" are skipped, such as the single empty entry produced
                // when the cookie is absent or empty.
                if (str.IndexOf("{$s$}") < 0)
                {
                    continue;
                }
                //构建类装入泛型
                MModelProductListHelper model = new MModelProductListHelper();
                //90{$s$}1{$yc$}颜色：\"红色\" 尺码：\"30码\"
                string[] cp = str.Split(new string[] { "{$s$}" }, StringSplitOptions.None);
                string pid = cp[0];
                string[] vli = cp[1].Split(new string[] { "{$yc$}" }, StringSplitOptions.None);
                string countbuy = vli[0];
                // Spaces are removed and the text is split at each doubled quote. The first part,
                // with its quotes stripped, becomes yanse and the second becomes cima. The text is
                // expected to contain a doubled quote, so that csn has a second element.
                string[] csn = vli[1].Replace(" ", "").Split(new string[] { "\"\"" }, StringSplitOptions.None);
                string yanse = csn[0].Replace("\"", "");
                string cima = csn[1].Replace("\"", "");
                //产品信息操作类
                var bllpro = new Shop.Models.ProductModels();
                var modelpro = new MProduct();
                // Convert.ToInt32 throws a FormatException when the id or count text is not
                // numeric.
                model.Priductid = Convert.ToInt32(pid);
                model.CountBuy = Convert.ToInt32(countbuy);
                model.Cima = cima;
                model.Yanse = yanse;
                //产品信息
                modelpro = bllpro.GetProductById(model.Priductid.ToString());
                model.Model_product = modelpro;
                plists.Add(model);
            }
        }
    }
}

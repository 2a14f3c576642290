/*
 * Builds the HTML table rows of the logged-in member's favourites into str_html. It first resolves
 * the member's numeric id from the user name and may update the favourites through SetFav. It then
 * reads the stored id list with MCartModels.GetMyFav and loads the matching products through
 * ProductModels.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Text;


using Shop.Models;
using MODEL;

namespace Mall.Member
{
    public partial class Member_Fav : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the rows built at the end of Page_Load. It is empty until then.
        /// </summary>
        public string str_html = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            MemberModels user = new MemberModels();
            string username = user.CheckUserId();
            // Single quotes in the name are doubled before being embedded in the filter. Rows[0]
            // throws if no member row matches.
            string userid = user.GetuserInfoByFiter(" 1=1 and username='" + (username ?? string.Empty).Replace("'", "''") + "' ").Rows[0]["id"].ToString();

            MCartModels cart = new MCartModels();
            string id = Request["id"] == null ? string.Empty : Request["id"].ToString();
            string edit = Request["edit"] == null ? string.Empty : Request["edit"].ToString();

            

            // SetFav runs when id is given, or when edit is "ok" even with an empty id.
            if (!string.IsNullOrEmpty(id) || edit == "ok")
            {
                user.SetFav(userid, id);
            }


            string favlist = cart.GetMyFav(userid);
            StringBuilder sb = new StringBuilder();
            // An empty list gets a single placeholder row spanning six columns.
            if (string.IsNullOrEmpty(favlist))
            {
                sb.Append("<tr bgcolor='#FFFFFF'><td colspan='6' height='30' align='center' valign='middle'>暂无内容</td></tr> ");
            }
            else
            {
                ProductModels product = new ProductModels();
                DataTable dt = new DataTable();
                // favlist is appended right after a literal 0, so the IN list is well formed only
                // when favlist starts with a comma. For example, ",5,9" gives id in (0,5,9).
                dt = product.GetProductByFiter("0"," id in (0" + favlist + ") ") ;

                foreach (DataRow dr in dt.Rows)
                {
                    sb.Append("<tr bgcolor='#FFFFFF'><td height='30' align='center' valign='middle'> <input name='Id' type='CheckBox' value='");
                    sb.Append(dr["id"].ToString());
                    sb.Append("' checked></td>");
                    sb.Append("<td height='30' align='center' valign='middle'><font color='B0266D'><A href='/index/views?ProductId=");
                    sb.Append(dr["id"].ToString());
                    sb.Append(" ' target=_blank>");
                    sb.Append(dr["productname"].ToString());
                    sb.Append("</a></font></td><td align='center' class='shich_cont'>");
                    // The first price column shows price times 1.3, so a price of 100 appears as
                    // 130.0. The second column shows the stored price.
                    sb.Append((Convert.ToDecimal(dr["price"].ToString()) * Convert.ToDecimal("1.3")).ToString());
                    sb.Append("</td>");
                    sb.Append("<td align='center'><font color='#FF0000'><SPAN class=hy_cont><font color=#FF3300>");
                    sb.Append(dr["price"].ToString());
                    sb.Append("</font></SPAN></font></td></tr>");
                }
            }
            str_html = sb.ToString();
        }
    }
}

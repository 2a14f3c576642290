/*
 * Renders the logged-in member's orders as HTML table rows into str_html. The member's numeric id
 * is found by user name, and every order with that userid is read through AllOrderByFiter. Each
 * order becomes a row that links to order_views.aspx by order id and shows ordernum and ordertime.
 */
using System;
using System.Data;
using System.Text;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Shop.Models;
using MODEL;

namespace Mall.Member
{
    public partial class Member_Order : System.Web.UI.Page
    {
        public string str_html = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            MemberModels user = new MemberModels();
            MOrderModels order = new MOrderModels();
            
            string username = user.CheckUserId();
            // Quotes in the name are doubled before being embedded. Rows[0] throws when no member
            // matches.
            string userid = user.GetuserInfoByFiter(" 1=1 and username='"+(username ?? string.Empty).Replace("'", "''")+"' ").Rows[0]["id"].ToString();
            // userid comes from the database row, not the request, and is placed unquoted as a
            // number.
            DataTable dt = order.AllOrderByFiter("1=1 and userid="+userid+" ");

            StringBuilder sb = new StringBuilder();
            // When there are no orders, a single placeholder row spanning five columns is shown.
            if (dt.Rows.Count == 0)
            {
                sb.Append("<tr bgcolor='#FFFFFF' height='30'><td align='center' valign='middle'colspan='5' >暂无定单信息</td></tr>");
                
            }
            else
            { 
                foreach(DataRow dr in dt.Rows)
                {
                    sb.Append("<tr bgcolor='#FFFFFF' height='30'><td align='center' valign='middle'>");
                    sb.Append("<a href='/order/order_views.aspx?id=");
                    sb.Append(dr["id"].ToString());
                    sb.Append("'>");
                    sb.Append(dr["ordernum"].ToString());
                    sb.Append("</a></td>");
                    sb.Append("<td colspan='4' align='center' valign='middle' >");
                    sb.Append(dr["ordertime"].ToString());
                    sb.Append("</td></tr>");
                }
            }

            str_html = sb.ToString();

        }
    }
}

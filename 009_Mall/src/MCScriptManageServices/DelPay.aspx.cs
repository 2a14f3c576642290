/*
 * Deletes the payment record named by the "id" request value (an empty string when absent) through
 * MPayMModels.DelPay, and writes {success:'true'} or {success:'false'} depending on its result.
 */
using System;

namespace Mall.MCScriptManageServices
{
    public partial class DelPay : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //返回json 数据
            var id = Request["id"] == null ? "" : Request["id"].ToString();
            //付款
            var paybll = new Shop.Models.MPayMModels();
            var l = paybll.DelPay(id);
            string a_l = string.Empty;
            if (l)
            {
                a_l = "{success:'true'}";
            }
            else
            {
                a_l = "{success:'false'}";
            }
            Response.Write(a_l);
        }
    }
}

/*
 * Writes the string that MPayMModels.GetPayById returns for the "id" request value. When the value
 * is absent, the literal text "id" is passed instead.
 */
using System;
using Shop.Models;

namespace Mall.MCScriptManageServices
{
    public partial class GetPayByid : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //返回json 数据
            var id = Request["id"] == null ? "id" : Request["id"].ToString();
            //付款
            var paybll = new MPayMModels();
            var json_pay = string.Empty;
            json_pay = paybll.GetPayById(id);
            Response.Write(json_pay);
        }
    }
}

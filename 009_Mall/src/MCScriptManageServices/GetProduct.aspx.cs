/*
 * Writes the string that ProductModels.GetProductByid returns for the "id" request value (empty
 * when absent), called with true as its second argument.
 */
using System;

namespace Mall.MCScriptManageServices
{
    public partial class GetProduct : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string id = Request["id"] == null ? "" : Request["id"].ToString();
            //操作类
            Shop.Models.ProductModels cmod = new Shop.Models.ProductModels();
            string re = string.Empty;
            re = cmod.GetProductByid(id, true);
            Response.Write(re);
        }
    }
}

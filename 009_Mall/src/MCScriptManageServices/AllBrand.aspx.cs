/*
 * Writes one page of brands: start and limit come from the request (defaulting to "0") and go with
 * an empty third argument to MBrandMModels.AllBrand, whose string result is written unchanged.
 */
using System;

namespace Mall.MCScriptManageServices
{
    public partial class AllBrand : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //返回json 数据
            var start = Request["start"] == null ? "0" : Request["start"].ToString();
            var limit = Request["limit"] == null ? "0" : Request["limit"].ToString();
            //分类操作
            var cls = new Shop.Models.MBrandMModels();
            var a_clslist = cls.AllBrand(start, limit, "");
            Response.Write(a_clslist);
        }
    }
}

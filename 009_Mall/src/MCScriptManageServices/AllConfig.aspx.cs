/*
 * Writes one page of configuration data: start and limit default to "0" and are passed with an
 * empty third argument to MConfigMModels.AllConfig, whose string result becomes the response.
 */
using System;
using Shop.Models;

namespace Mall.MCScriptManageServices
{
    public partial class AllConfig : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //返回json 数据
            var start = Request["start"] == null ? "0" : Request["start"].ToString();
            var limit = Request["limit"] == null ? "0" : Request["limit"].ToString();
            var jsontxt = string.Empty;
            //公司信息
            var configman = new MConfigMModels();

            jsontxt = configman.AllConfig(start, limit, "");
            Response.Write(jsontxt);
        }
    }
}

/*
 * Writes the string that MBrandMModels.GetBrandById returns for the "id" request value, which is
 * an empty string when none is given.
 */
using System;

namespace Mall.MCScriptManageServices
{
    public partial class GetBrandById : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string id = Request["id"] == null ? "" : Request["id"].ToString();
            //操作类
            Shop.Models.MBrandMModels cmod = new Shop.Models.MBrandMModels();
            string re = string.Empty;
            re = cmod.GetBrandById(id);
            Response.Write(re);
        }
    }
}

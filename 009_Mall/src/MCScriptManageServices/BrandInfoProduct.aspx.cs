/*
 * Writes whatever MBrandMModels.GetInfoProductinfo returns straight to the response. It reads no
 * request input.
 */
using System;
using System.Web.UI;

using Shop.Models;
using MODEL;

namespace Mall.MCScriptManageServices
{
    public partial class BrandInfoProduct : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            MBrandMModels mbman = new MBrandMModels();
            string result = string.Empty;
            result = mbman.GetInfoProductinfo();
            Response.Write(result);
        }
    }
}

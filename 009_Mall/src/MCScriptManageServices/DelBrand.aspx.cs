/*
 * Deletes a brand by passing the id request value as a string to MBrandMModels.DelBrand, then
 * writes {success:'true'} or {success:'false'}. A missing id is sent as an empty string.
 */
using System;
using System.Web.UI;

using Shop.Models;

namespace Mall.MCScriptManageServices
{
    public partial class DelBrand : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string id = Request["id"] == null ? "" : Request["id"].ToString();
            MBrandMModels mbman = new MBrandMModels();
            bool result = mbman.DelBrand(id);
            String Re = string.Empty;
            if (result)
                Re = "{success:'true'}";
            else
                Re = "{success:'false'}";

            Response.Write(Re);
        }
    }
}

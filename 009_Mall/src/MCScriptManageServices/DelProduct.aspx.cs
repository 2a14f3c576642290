/*
 * Deletes the product whose id comes from the request and writes {success:'true'} or
 * {success:'false'} according to the boolean that ProductModels.DelProduct returns.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Mall.MCScriptManageServices
{
    public partial class DelProduct : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing id becomes an empty string and is still passed to DelProduct.
            string id = Request["id"] == null ? "" : Request["id"].ToString();

            Shop.Models.ProductModels ProductModels = new Shop.Models.ProductModels();
            bool status = ProductModels.DelProduct(id);
            string str = string.Empty;
            if (status)
            {
                str = "{success:'true'}";
            }
            else
            {
                str = "{success:'false'}";
            }
            Response.Write(str);
        }
    }
}

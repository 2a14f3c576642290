/*
 * Writes the string that MArticleModels.GetArticleById returns for the "id" request value, which
 * is empty when absent.
 */
using System;

namespace Mall.MCScriptManageServices
{
    public partial class GetArticleById : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string id = Request["id"] == null ? "" : Request["id"].ToString();
            Shop.Models.MArticleModels cmod = new Shop.Models.MArticleModels();
            string re = cmod.GetArticleById(id);
            Response.Write(re);
        }
    }
}

/*
 * Writes the text MConfigMModels.GetConfigById returns for the id request value. When id is
 * absent, the literal string "id" is passed instead.
 */
using System;
using System.Web.UI;

using Shop.Models;
using MODEL;

namespace Mall.MCScriptManageServices
{
    public partial class GetConfigById : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            String id = Request["id"] == null ? "id" : Request["id"].ToString();
            MConfigMModels configman = new MConfigMModels();
            string re = string.Empty;
            re = configman.GetConfigById(id);
            Response.Write(re);
        }
    }
}

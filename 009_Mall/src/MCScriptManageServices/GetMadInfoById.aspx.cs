/*
 * Writes the text MAdModels.GetMadByid returns for the id request value. The id defaults to "0"
 * when absent.
 */
using System;
using System.Web.UI;

using Shop.Models;
using MODEL;

namespace Mall.MCScriptManageServices
{
    public partial class GetMadInfoById : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            String id = Request["id"] == null ? "0" : Request["id"].ToString();
            MAdModels mad = new MAdModels();
            String Result = mad.GetMadByid(id);
            Response.Write(Result);
        }
    }
}

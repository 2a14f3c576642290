using System;
using System.Web.UI;

using BLL.Models;
using MODEL;

namespace Mall.MCScriptManageServices
{
    public partial class GetConfigById : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            String id = Request["id"] == null ? "id" : Request["id"].ToString();
            MConfigMModel configman = new MConfigMModel();
            string re = string.Empty;
            re = configman.GetConfigById(id);
            Response.Write(re);
        }
    }
}

/*
 * Writes the string that MClassModels.GetinfoById returns for the request's id straight to the
 * response; a missing id is sent as an empty string.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BLL.Models;

namespace Mall.MCScriptManageServices
{
    public partial class LoadClassInfo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string id = Request["id"] == null ? "" : Request["id"].ToString();
           MClassModels ManageClass = new MClassModels();
           string str = ManageClass.GetinfoById(id);
           Response.Write(str);
        }
    }
}

/*
 * Reads no request parameters and writes the string from MClassModels.GetInfoProductinfo straight
 * to the response.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BLL.Models;
namespace Mall.MCScriptManageServices
{
    public partial class ClassInfoProduct : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            MClassModels bll = new MClassModels();
            string jsonStr = string.Empty;
            jsonStr = bll.GetInfoProductinfo();
            Response.Write(jsonStr);
        }
    }
}

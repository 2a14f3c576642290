/*
 * Serves tree data keyed by node id. The id comes from the "id" request value and defaults to "1"
 * when absent, and the string from MScriptServicesModels.DTree is written as the response.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Shop.Models;

namespace Mall.MCScriptManageServices
{
    public partial class DTree : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string jsonstr = "";
            string queryid = Request["id"];
            MScriptServicesModels bll = new MScriptServicesModels();
            if (queryid == null)
            { 
                jsonstr = bll.DTree("1"); 
            }
            else if (queryid != null)
            {
                jsonstr = bll.DTree(queryid);
            }
            Response.Write(jsonstr);
        }
    }
}

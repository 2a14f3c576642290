/*
 * Looks up an order by the request's id through MOrderModels.GetOrderById and writes the returned
 * string to the response unchanged.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Shop.Models;

namespace Mall.MCScriptManageServices
{
    public partial class GetOrderSbyId : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            // No id gives an empty string rather than an error.
            string id = Request["id"] == null ? "" :  Request["id"].ToString();
            string msg = string.Empty;
            Shop.Models.MOrderModels MOrderModels = new Shop.Models.MOrderModels();
            msg = MOrderModels.GetOrderById(id);
            Response.Write(msg);
        }
    }

}

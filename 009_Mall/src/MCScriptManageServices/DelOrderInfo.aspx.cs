/*
 * Deletes one order named by the "id" request value and answers {success:'true'} or
 * {success:'false'} from the boolean that MOrderModels.DeleteOrder returns.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Shop.Models;

namespace Mall.MCScriptManageServices
{
    public partial class DelOrderInfo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Here a missing id becomes an empty string rather than "0", and it reaches
            // DeleteOrder without being parsed.
            string Id = Request["id"] == null ? "" : Request["id"].ToString();

            MOrderModels bll = new MOrderModels();

            bool flag = bll.DeleteOrder(Id);
            string jsonStr = string.Empty;
            if (flag)
            {
                jsonStr = "{success:'true'}";
            }
            else
            {
                jsonStr = "{success:'false'}";
            }

            Response.Write(jsonStr);
        }
    }
}

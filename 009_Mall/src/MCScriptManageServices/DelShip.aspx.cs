/*
 * Deletes a shipping entry by passing the id request value as a string to MShipMModels.DelShip,
 * then writes a success flag object. A missing id is sent as an empty string.
 */
using System;
using System.Web.UI;

using Shop.Models;
using MODEL;

namespace Mall.MCScriptManageServices
{
    public partial class DelShip : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            String id = Request["id"] == null ? "" : Request["id"].ToString();
            MShipMModels msman = new MShipMModels();
            bool result = msman.DelShip(id);
            String Re = string.Empty;
            if (result)
                Re = "{success:'true'}";
            else
                Re = "{success:'false'}";

            Response.Write(Re);
        }
    }
}

/*
 * Writes the text MShipMModels.GetShipById returns for the id request value. When id is absent,
 * the literal string "id" is passed instead.
 */
using System;
using System.Web.UI;

using Shop.Models;
using MODEL;

namespace Mall.MCScriptManageServices
{
    public partial class GetShipById : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            String id = Request["id"] == null ? "id" : Request["id"].ToString();
            MShipMModels shipman = new MShipMModels();
            string re = string.Empty;
            re = shipman.GetShipById(id);
            Response.Write(re);
        }
    }
}

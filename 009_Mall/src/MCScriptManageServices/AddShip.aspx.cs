/*
 * Admin endpoint that adds a shipping method. It reads id, name, price, intro and flag from the
 * request, builds an MEms, and reports the result of MShipMModels.AddShip as {success:'true'} or
 * {success:'false'}.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MODEL;
using Shop.Models;

namespace Mall.MCScriptManageServices
{
    public partial class AddShip : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string Id = Request["id"] == null ? "0" : Request["id"].ToString();

            string Name = Request["Name"] == null ? "" : Request["Name"].ToString();

            string Price = Request["Price"] == null ? "0" : Request["Price"].ToString();

            string Intro = Request["Intro"] == null ? "" : Request["Intro"].ToString();

            string Flag = Request["Flag"] == null ? "0" : Request["Flag"].ToString();

            MEms model = new MEms();
            model.Id = Convert.ToInt32(Id);
            model.Name = Name;
            model.Intro = Intro;
            // Convert.ToDecimal parses with the current culture's decimal separator, and
            // non-numeric text throws.
            model.Price = Convert.ToDecimal(Price);
            // "0" sets Flag to true, and so does a missing value, since it defaults to "0". Any
            // other string, such as "1", sets it to false.
            if (Flag == "0")
                model.Flag = true;
            else
                model.Flag = false;

            MShipMModels bll = new MShipMModels();

            bool flag = bll.AddShip(model);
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

/*
 * Updates one MEms record from the request fields id, Name, Price, Intro and Flag, sends it to
 * MShipMModels.UpdateShip and writes {success:'true'} or {success:'false'}.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Mall.MCScriptManageServices
{
    public partial class UpdateShip : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string id;
            string Name;
            string Price;
            string Intro;
            string Flag;

            id = Request["id"] == null ? "0" : Request["id"].ToString();
            Name = Request["Name"] == null ? "" : Request["Name"].ToString();
            Price = Request["Price"] == null ? "0" : Request["Price"].ToString();
            Intro = Request["Intro"] == null ? "" : Request["Intro"].ToString();
            Flag = Request["Flag"] == null ? "0" : Request["Flag"].ToString();

       
            MODEL.MEms ems = new MODEL.MEms();
            ems.Id = Convert.ToInt32(id);
            ems.Name = Name;
            ems.Intro = Intro;
            ems.Price = Convert.ToDecimal(Price);
            // Flag is inverted when stored. "0", which is also the default when the field is
            // absent, sets true; any other text sets false, so "1" gives false.
            ems.Flag = Flag == "0" ? true : false;

            Shop.Models.MShipMModels mmm = new Shop.Models.MShipMModels();
            bool status = mmm.UpdateShip(ems);
            string str = string.Empty;
            if (status)
            {
                str = "{success:'true'}";
            }
            else
            {
                str = "{success:'false'}";
            }
            Response.Write(str);
        }
    }
}

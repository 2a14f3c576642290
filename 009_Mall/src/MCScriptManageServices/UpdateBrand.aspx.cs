/*
 * Admin endpoint that rebuilds a brand from request values, including its id, and saves it with
 * MBrandMModels.UpdateBrand. It replies with {success:'true'} or {success:'false'}. Any text field
 * absent from the request is sent as an empty string.
 */
using System;
using System.Web.UI;

using Shop.Models;
using MODEL;

namespace Mall.MCScriptManageServices
{
    public partial class UpdateBrand : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            String id = Request["id"] == null ? "0" : Request["id"].ToString();
            String Name = Request["Name"] == null ? "" : Request["Name"].ToString();
            String Content = Request["Content"] == null ? "" : Request["Content"].ToString();
            String Img_Logo = Request["Img_Logo"] == null ? "" : Request["Img_Logo"].ToString();
            String Img_LogoB = Request["Img_LogoB"] == null ? "" : Request["Img_LogoB"].ToString();
            String Intro = Request["Intro"] == null ? "" : Request["Intro"].ToString();

            MBrand tn = new MBrand();
            tn.Name = Name;
            tn.Content = Content;
            tn.Img_Logo = Img_Logo;
            tn.Img_LogoB = Img_LogoB;
            tn.Intro = Intro;
            // id defaults to "0" when absent. Non-numeric text makes Convert.ToInt32 throw before
            // UpdateBrand runs.
            tn.Id = Convert.ToInt32(id);

            MBrandMModels mbman = new MBrandMModels();
            bool result = mbman.UpdateBrand(tn);
            String Re = string.Empty;
            if (result)
                Re = "{success:'true'}";
            else
                Re = "{success:'false'}";

            Response.Write(Re);
        }
    }
}

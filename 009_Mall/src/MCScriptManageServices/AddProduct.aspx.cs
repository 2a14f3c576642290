/*
 * Admin endpoint that builds an MProduct from request values. It converts the numeric fields and
 * flattens line breaks in the text fields, then stores the product through
 * ProductModels.AddProduct. The response is a success flag object. Missing numeric values default
 * to "0", so the conversions yield zero instead of failing on null.
 */
using System;
using System.Web.UI;

using Shop.Models;
using MODEL;

namespace Mall.MCScriptManageServices
{
    public partial class AddProduct : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // ProductName defaults to "0", not to an empty string, when absent.
            String ProductName = Request["ProductName"] == null ? "0" : Request["ProductName"].ToString();
            String ClassId = Request["ClassId"] == null ? "0" : Request["ClassId"].ToString();
            String Price = Request["Price"] == null ? "0" : Request["Price"].ToString();
            String State = Request["State"] == null ? "0" : Request["State"].ToString();
            String Stock = Request["Stock"] == null ? "0" : Request["Stock"].ToString();
            String Brand = Request["Brand"] == null ? "0" : Request["Brand"].ToString();
            String Img_Logo = Request["Img_Logo"] == null ? "" : Request["Img_Logo"].ToString();
            String Img_Big = Request["Img_Big"] == null ? "" : Request["Img_Big"].ToString();
            String Intro = Request["Intro"] == null ? "" : Request["Intro"].ToString();
            String Content = Request["Content"] == null ? "" : Request["Content"].ToString();
            String AddDate = Request["AddDate"] == null ? System.DateTime.Now.ToString() : Request["AddDate"].ToString();
            String ClickCount = Request["ClickCount"] == null ? "0" : Request["ClickCount"].ToString();
            String BuyCount = Request["BuyCount"] == null ? "0" : Request["BuyCount"].ToString();
            String UserName = Request["UserName"] == null ? "0" : Request["UserName"].ToString();
            String Point = Request["Point"] == null ? "0" : Request["Point"].ToString();
            String IsHtml = Request["IsHtml"] == null ? "0" : Request["IsHtml"].ToString();
            String Url = Request["Url"] == null ? "" : Request["Url"].ToString();
            string IntroMore = Request["IntroMore"] == null ? "" : Request["IntroMore"].ToString();

            MProduct tn = new MProduct();
            tn.ProductName = ProductName;
            tn.Classid = Convert.ToInt32(ClassId);
            // Convert.ToDecimal uses the server's current culture. For example, "12.50" reads as
            // twelve and a half only where the decimal separator is a period.
            tn.Price = Convert.ToDecimal(Price);
            tn.State = Convert.ToInt32(State);
            tn.Stock = Convert.ToInt32(Stock);
            tn.Brand = Convert.ToInt32(Brand);
            tn.Img_Logo = Img_Logo;
            tn.Img_Big = Img_Big;
            // Windows line breaks become </br>, then any lone \r or \n is removed. For example,
            // "a\r\nb\nc" is stored as "a</br>bc".
            tn.Intro = Intro.Replace("\r\n", "</br>").Replace("\r", "").Replace("\n", "");
            tn.Content = Content.Replace("\r\n", "</br>").Replace("\r", "").Replace("\n", "");
            // The stored date is always the server's current time at insertion.
            tn.AddDate = System.DateTime.Now;
            tn.ClickCount = Convert.ToInt32(ClickCount);
            tn.BuyCount = Convert.ToInt32(BuyCount);
            // UserName is stored as an integer, so a non-numeric value makes Convert.ToInt32
            // throw.
            tn.UserName = Convert.ToInt32(UserName);
            tn.Point = Convert.ToInt32(Point);
            tn.IntroMore = IntroMore.Replace("\r\n", "</br>").Replace("\r", "").Replace("\n", "");
            // IsHtml is true only for the exact strings "1" or "true". Values such as "True" or
            // "yes" give false.
            tn.IsHtml = IsHtml == "1" || IsHtml == "true";
            tn.Url = Url;
            ProductModels productman = new ProductModels();
            bool result = productman.AddProduct(tn);
            String Re = string.Empty;
            if (result)
                Re = "{success:'true'}";
            else
                Re = "{success:'false'}";
            Response.Write(Re);
        }
    }
}

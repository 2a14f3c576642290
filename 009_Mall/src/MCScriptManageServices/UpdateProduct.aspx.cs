/*
 * Saves an edited product. It reads nineteen request parameters as text and fills an MProduct with
 * them, converting numbers, dates and the IsHtml flag, then passes it to
 * ProductModels.UpdateProduct. The reply is {success:'true'} or {success:'false'} from that call's
 * boolean. Because every property is set, an omitted parameter reaches UpdateProduct as its
 * default rather than leaving a stored value alone.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BLL.Models;
using MODEL;
using BLL;

namespace Mall.MCScriptManageServices
{
    public partial class UpdateProduct : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            string ID, ProductName, ClassId, Price, State, Stock, Brand, Img_Logo, Img_Big, Intro, Content, AddDate, ClickCount, BuyCount, UserName, Point, IsHtml, Url, IntroMore;
            ID = Request["ID"] == null ? "0" : Request["ID"].ToString();
            // ProductName defaults to "0", like the numeric fields, not to an empty string.
            ProductName = Request["ProductName"] == null ? "0" : Request["ProductName"].ToString();
            ClassId = Request["ClassId"] == null ? "0" : Request["ClassId"].ToString();
            Price = Request["Price"] == null ? "0" : Request["Price"].ToString();
            State = Request["State"] == null ? "0" : Request["State"].ToString();
            Stock = Request["Stock"] == null ? "0" : Request["Stock"].ToString();
            Brand = Request["Brand"] == null ? "0" : Request["Brand"].ToString();

            Img_Logo = Request["Img_Logo"] == null ? "" : Request["Img_Logo"].ToString();
            Img_Big = Request["Img_Big"] == null ? "" : Request["Img_Big"].ToString();
            Intro = Request["Intro"] == null ? "" : Request["Intro"].ToString();
            Content = Request["Content"] == null ? "" : Request["Content"].ToString();
            AddDate = Request["AddDate"] == null ? System.DateTime.Now.ToString() : Request["AddDate"].ToString();
            ClickCount = Request["ClickCount"] == null ? "0" : Request["ClickCount"].ToString();
            BuyCount = Request["BuyCount"] == null ? "0" : Request["BuyCount"].ToString();
            // UserName is numeric here: its default is "0", and it is stored through
            // Convert.ToInt32, so non-numeric text throws.
            UserName = Request["UserName"] == null ? "0" : Request["UserName"].ToString();
            Point = Request["Point"] == null ? "0" : Request["Point"].ToString();
            IsHtml = Request["IsHtml"] == null ? "0" : Request["IsHtml"].ToString();

            Url = Request["Url"] == null ? "" : Request["Url"].ToString();
            IntroMore = Request["IntroMore"] == null ? "" : Request["IntroMore"].ToString();


            MProduct productmodel = new MProduct();

            productmodel.ProductName = ProductName;
            productmodel.Id = Convert.ToInt32(ID);
            productmodel.Classid = Convert.ToInt32(ClassId);
            productmodel.Price = Convert.ToDecimal(Price);
            productmodel.State = Convert.ToInt32(State);
            productmodel.Stock = Convert.ToInt32(Stock);
            productmodel.Brand = Convert.ToInt32(Brand);

            productmodel.Img_Logo = Img_Logo;
            productmodel.Img_Big = Img_Big;
            // Line breaks become </br> markup. Each CRLF pair turns into one tag first, then any
            // lone CR or LF is dropped, so "a\r\nb\nc" becomes "a</br>bc". The pair must be
            // replaced first, or its two characters would be removed separately and no tag would
            // be written.
            productmodel.Intro = Intro.Replace("\r\n", "</br>").Replace("\r", "").Replace("\n", "");
            productmodel.Content = Content.Replace("\r\n", "</br>").Replace("\r", "").Replace("\n", "");
            // An absent AddDate falls back to the current time as text, parsed back under the same
            // culture.
            productmodel.AddDate = Convert.ToDateTime(AddDate);
            productmodel.ClickCount = Convert.ToInt32(ClickCount);
            productmodel.BuyCount = Convert.ToInt32(BuyCount);
            productmodel.UserName = Convert.ToInt32(UserName);
            productmodel.Point = Convert.ToInt32(Point);
            // IsHtml is true only for exactly "1" or "true"; "True" or "yes" give false.
            productmodel.IsHtml = IsHtml == "1" || IsHtml == "true";

            productmodel.Url = Url;
            productmodel.IntroMore = IntroMore.Replace("\r\n", "</br>").Replace("\r", "").Replace("\n", "");


            Shop.Models.ProductModels Products = new Shop.Models.ProductModels();
            bool status = Products.UpdateProduct(productmodel);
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

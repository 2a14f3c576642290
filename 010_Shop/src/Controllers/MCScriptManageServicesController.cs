/*
 * Runs the shop's back-office actions: manager login, plus listing, loading, adding, editing and
 * deleting manager users, product classes, products, orders, brands, payment and shipping entries,
 * configuration values, members, articles and ads. Most actions read their inputs from
 * HttpContext.Request and swap an absent field for a fixed default. They convert numeric and date
 * text, then either fill a MODEL entity or pass raw text to a Shop.Models helper created fresh for
 * that request. The helper returns JSON text or a boolean, and booleans become a small success
 * literal. The result goes into TempData under a key chosen per action before the view is
 * rendered. The controller holds no fields, so actions share nothing in memory; CheckLogin is the
 * only action that writes to Session.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Shop.Controllers
{
    /// <summary>
    /// Most actions follow the same sequence: read fields with a null default, build the entity,
    /// call one model method, turn its result into text, store that text in TempData, and return
    /// View(). A new action can copy that shape. The TempData key differs for every action and is
    /// spelled as shown, so a view reading a result must use that exact key.
    /// </summary>
    public class MCScriptManageServicesController : System.Web.Mvc.Controller
    {
        // GET: /MCScriptManageServices/

        public ActionResult Index()
        {
            return View();
        }
        /// <summary>
        /// Renders its view and does no work of its own; nothing is read from the request.
        /// </summary>
        public ActionResult Image()
        {
            return View();
        }
        /// <summary>
        /// Answers a login attempt with bare text instead of a view. It returns '1' when
        /// ManageUser.CheckUser accepts the name and password and '0' otherwise. An absent field is
        /// treated as empty text, so a request with neither field is checked as an empty name and
        /// an empty password.
        /// </summary>
        public ActionResult CheckLogin()
        {
            // The request indexer searches the query string, form, cookies and server variables in
            // turn, so in this controller a value read this way can arrive by GET or POST. A null
            // result means the key was found in none of them.
            string username = HttpContext.Request["username"] == null ? "" : HttpContext.Request["username"].ToString();
            string userpwd = HttpContext.Request["userpwd"] == null ? "" : HttpContext.Request["userpwd"].ToString();
            // The posted name and password are copied into an MMUser, which is what CheckUser
            // receives. The result depends only on that method's answer.
            Models.ManageUser mus = new Shop.Models.ManageUser();
            MODEL.MMUser mum = new MODEL.MMUser();
            mum.userName = username;
            mum.userPwd = userpwd;
            string flag = "-1";
            if (mus.CheckUser(mum))
            {
                // The Session entry 'Msuser' keeps the accepted user name for later requests in
                // the same session. It is written only on success, so a failed attempt leaves any
                // earlier value in place.
                HttpContext.Session["Msuser"] = mum.userName;
                flag = "1";
            }
            else
            {
                flag = "0";
            }
            // The flag is written directly into the response body and Response.End closes the
            // response. The caller therefore reads the single character '1' or '0' as the whole
            // reply.
            HttpContext.Response.Write(flag);
            HttpContext.Response.End();
            return View();
        }
        /// <summary>
        /// Builds the tree data for one node through MScriptServicesModels.DTree and stores the
        /// returned text under 'DTreeJsons'. With no id in the request the node '1' is requested.
        /// Otherwise the id text is passed through unchanged, so id=7 asks DTree for node 7.
        /// </summary>
        public ActionResult DTree()
        {

            string Dtree = "";
            string id = HttpContext.Request["id"];
            Models.MScriptServicesModels mmssm = new Shop.Models.MScriptServicesModels();
            if (id == null)
            {

                Dtree = mmssm.DTree("1");//获取根节点

            }
            else
            {
                if (id != null)//获取非根节点
                {
                    Dtree = mmssm.DTree(id);
                }
            }


            // The text goes into TempData unchanged. DTree alone decides its format and what an
            // unknown id produces.
            TempData["DTreeJsons"] = Dtree;
            return View();
        }
        /// <summary>
        /// Lists manager users one page at a time. start and limit are passed as text to
        /// ManageUser.Getinfo without parsing, and each defaults to '0' when absent. For example,
        /// start=20&amp;limit=10 passes '20' and '10', while a request with neither passes '0' and
        /// '0'.
        /// </summary>
        public ActionResult UserInfo()//用户管理
        {
            string start = HttpContext.Request["start"] == null ? "0" : HttpContext.Request["start"].ToString();
            string limit = HttpContext.Request["limit"] == null ? "0" : HttpContext.Request["limit"].ToString();
            string json = string.Empty;
            Models.ManageUser mu = new Shop.Models.ManageUser();
            // Getinfo returns the JSON text itself; the controller stores it as is under
            // 'JsonsUserinfo'.
            json = mu.Getinfo(start, limit);
            TempData["JsonsUserinfo"] = json;
            return View();
        }
        /// <summary>
        /// Creates a manager user from the posted fields and stores the outcome under
        /// 'AdduserJsons'. Userid, name and password default to empty text; state and role default
        /// to '0'.
        /// </summary>
        public ActionResult AddUserInfo()//添加用户管理
        {


            // Presence is tested through the combined request indexer, but the value is taken from
            // Request.Form. The same pattern repeats for each field below, so these values are
            // expected in the posted form body.
            string Userid = HttpContext.Request["userid"] == null ? "" : HttpContext.Request.Form["userid"];
            string UserName = HttpContext.Request["username"] == null ? "" : HttpContext.Request.Form["username"];
            string UserPwd = HttpContext.Request["userpwd"] == null ? "" : HttpContext.Request.Form["userpwd"];
            string UserState = HttpContext.Request["userstate"] == null ? "0" : HttpContext.Request.Form["userstate"];
            string RoleId = HttpContext.Request["roleid"] == null ? "0" : HttpContext.Request.Form["roleid"];
            string remarks = HttpContext.Request.Form["remarks"] == null ? "" : HttpContext.Request.Form["remarks"];
            MODEL.MAdmin ma = new MODEL.MAdmin();
            ma.Userid = Userid;
            ma.UserName = UserName;
            ma.UserPwd = UserPwd;
            ma.UserState = UserState;
            // Convert.ToInt32 turns null into 0 but throws FormatException for empty or
            // non-numeric text. The '0' default covers only an absent roleid, so a posted roleid
            // must be a whole number or the action fails before Adduser runs.
            ma.RoleId = Convert.ToInt32(RoleId);
            Models.ManageUser mu = new Shop.Models.ManageUser();
            // Adduser returns only true or false, and that boolean alone picks which literal is
            // stored below.
            bool flag = mu.Adduser(ma);
            string json = string.Empty;
            if (flag)
            {
                // The reply is a JavaScript object literal with an unquoted key and single-quoted
                // text. The client receives success as the string 'true' or 'false', not as a
                // boolean, and a strict JSON parser would reject it.
                json = "{success:'true'}";
            }
            else
            {
                json = "{success:'false'}";
            }
            TempData["AdduserJsons"] = json;



            return View();
        }
        /// <summary>
        /// Loads one manager user as JSON by the 'loginid' key, which defaults to '0' when absent.
        /// ManageUser.GetUserinfoById's text is stored under 'LoadUserJsons' without change.
        /// </summary>
        public ActionResult LoaduserInfo()//加载用户管理
        {
            string loginid = HttpContext.Request["loginid"] == null ? "0" : HttpContext.Request["loginid"].ToString();
            Models.ManageUser mu = new Shop.Models.ManageUser();
            string json = mu.GetUserinfoById(loginid);
            TempData["LoadUserJsons"] = json;
            return View();
        }
        /// <summary>
        /// Deletes manager users by the raw 'userinfo' text handed to ManageUser.Deltuser. Its
        /// format is whatever that method accepts, and the text '0' is sent when the field is
        /// absent.
        /// </summary>
        public ActionResult DeleteUserInfo()
        {
            string userinfo = HttpContext.Request["userinfo"] == null ? "0" : HttpContext.Request["userinfo"].ToString();
            Models.ManageUser mu = new Shop.Models.ManageUser();
            bool flag = mu.Deltuser(userinfo);
            string json = string.Empty;
            if (flag)
            {
                json = "{success:'true'}";
            }
            else
            {
                json = "{success:'false'}";
            }
            TempData["DelUserJsons"] = json;


            return View();
        }
        /// <summary>
        /// Reads the same fields as AddUserInfo plus the record id, which tells EditUser which user
        /// to change. An absent id becomes 0 through the '0' default.
        /// </summary>
        public ActionResult UpdateUserInfo()
        {

            string Userid = HttpContext.Request["userid"] == null ? "" : HttpContext.Request.Form["userid"];
            string UserName = HttpContext.Request["username"] == null ? "" : HttpContext.Request.Form["username"];
            string UserPwd = HttpContext.Request["userpwd"] == null ? "" : HttpContext.Request.Form["userpwd"];
            string UserState = HttpContext.Request["userstate"] == null ? "0" : HttpContext.Request.Form["userstate"];
            string RoleId = HttpContext.Request["roleid"] == null ? "0" : HttpContext.Request.Form["roleid"];
            string remarks = HttpContext.Request.Form["remarks"] == null ? "" : HttpContext.Request.Form["remarks"];
            string id = HttpContext.Request["id"] == null ? "0" : HttpContext.Request.Form["id"];
            MODEL.MAdmin ma = new MODEL.MAdmin();
            ma.Userid = Userid;
            ma.UserName = UserName;
            ma.UserPwd = UserPwd;
            ma.UserState = UserState;
            ma.RoleId = Convert.ToInt32(RoleId);
            // All conversions run before EditUser is called. A bad roleid or id throws here, and
            // EditUser is then never reached.
            ma.Id = Convert.ToInt32(id);
            Models.ManageUser mu = new Shop.Models.ManageUser();
            bool flag = mu.EditUser(ma);
            string json = string.Empty;
            if (flag)
            {
                json = "{success:'true'}";
            }
            else
            {
                json = "{success:'false'}";
            }
            TempData["EditUserJsons"] = json;
            return View();
        }
        /// <summary>
        /// Deletes a product class by its id text. An absent id is sent as empty text rather than
        /// '0', so MClassModels.DeleteById decides what an empty id means.
        /// </summary>
        public ActionResult DeleteClassInfo()
        {
            string id = HttpContext.Request["id"] == null ? "" : HttpContext.Request["id"].ToString();
            Models.MClassModels mcm = new Shop.Models.MClassModels();
            bool flag = mcm.DeleteById(id);
            string json = string.Empty;
            if (flag)
            {
                json = "{success:'true'}";
            }
            else
            {
                json = "{success:'false'}";
            }
            TempData["DelClassJsons"] = json;

            return View();
        }
        /// <summary>
        /// Returns one product class as JSON. The id text, empty when absent, goes to
        /// MClassModels.GetinfoById unchanged, and the text it returns is stored under
        /// 'LoadClassJsons'.
        /// </summary>
        public ActionResult LoadClassInfo()
        {
            string id = HttpContext.Request["id"] == null ? "" : HttpContext.Request["id"].ToString();
            Models.MClassModels mcm = new Shop.Models.MClassModels();
            string json = string.Empty;
            json = mcm.GetinfoById(id);
            TempData["LoadClassJsons"] = json;

            return View();
        }
        /// <summary>
        /// Edits an existing product class. ParentId and id default to '0' and are converted to
        /// integers; ClassName and Intro default to empty text. The outcome is stored under
        /// 'UpdateClassJsons'.
        /// </summary>
        public ActionResult UpdateClassInfo()
        {
            string ClassName = HttpContext.Request["ClassName"] == null ? "" : HttpContext.Request.Form["ClassName"];
            string ParentId = HttpContext.Request["ParentId"] == null ? "0" : HttpContext.Request.Form["ParentId"];
            string Intro = HttpContext.Request["Intro"] == null ? "" : HttpContext.Request.Form["Intro"];
            string id = HttpContext.Request["id"] == null ? "0" : HttpContext.Request.Form["id"];
            MODEL.MClassInfo mci = new MODEL.MClassInfo();
            Models.MClassModels mcm = new Shop.Models.MClassModels();
            mci.ClassName = ClassName;
            mci.ParentId = Convert.ToInt32(ParentId);
            mci.Intro = Intro;
            // ID selects the class that EditClassInfo changes. A request without it sends 0.
            mci.ID = Convert.ToInt32(id);
            bool flag = mcm.EditClassInfo(mci);
            string jsons = string.Empty;
            if (flag)
            {
                jsons = "{success:'true'}";
            }
            else
            {
                jsons = "{success:'false'}";
            }
            TempData["UpdateClassJsons"] = jsons;


            return View();
        }
        /// <summary>
        /// Adds a product class from ClassName, ParentId and Intro. No ID is read or set on the
        /// entity here, which is what separates it from UpdateClassInfo.
        /// </summary>
        public ActionResult AddClassInfo()
        {
            string ClassName = HttpContext.Request["ClassName"] == null ? "" : HttpContext.Request.Form["ClassName"];
            string ParentId = HttpContext.Request["ParentId"] == null ? "0" : HttpContext.Request.Form["ParentId"];
            string Intro = HttpContext.Request["Intro"] == null ? "" : HttpContext.Request.Form["Intro"];

            MODEL.MClassInfo mci = new MODEL.MClassInfo();
            Models.MClassModels mcm = new Shop.Models.MClassModels();
            mci.ClassName = ClassName;
            // ParentId must be absent or a whole number; an absent value is stored as parent 0.
            mci.ParentId = Convert.ToInt32(ParentId);
            mci.Intro = Intro;
            bool flag = mcm.AddClassinfo(mci);
            string jsons = string.Empty;
            if (flag)
            {
                jsons = "{success:'true'}";
            }
            else
            {
                jsons = "{success:'false'}";
            }
            TempData["AddClassJsons"] = jsons;


            return View();
        }
        /// <summary>
        /// Pages through product classes with start and limit as text, each defaulting to '0'. The
        /// third argument to GetAllInfo is always empty text from this action.
        /// </summary>
        public ActionResult ClassInfo()//商品分类管理
        {
            string start = HttpContext.Request["start"] == null ? "0" : HttpContext.Request["start"].ToString();
            string limit = HttpContext.Request["limit"] == null ? "0" : HttpContext.Request["limit"].ToString();
            string json = string.Empty;
            Models.MClassModels mcm = new Shop.Models.MClassModels();
            json = mcm.GetAllInfo(start, limit, "");
            TempData["JsonsClassinfo"] = json;
            return View();
        }
        /// <summary>
        /// Lists classes for the parent passed under the key 'id', not 'pid'. The parent defaults
        /// to '0' when absent, and the JSON is stored under 'JsonsClassinfoPid'.
        /// </summary>
        public ActionResult ClassInfoByPid()//商品分类管理
        {
            string pid = HttpContext.Request["id"] == null ? "0" : HttpContext.Request["id"].ToString();
            Models.MClassModels mcm = new Shop.Models.MClassModels();
            string json = string.Empty;
            json = mcm.GetInfoByPid(pid);
            TempData["JsonsClassinfoPid"] = json;
            return View();
        }
        /// <summary>
        /// Takes no request input. It stores whatever MClassModels.GetInfoProductinfo returns under
        /// 'JsonsClassinfopro'.
        /// </summary>
        public ActionResult ClassInfoProduct()//商品分类管理
        {
            Models.MClassModels mcm = new Shop.Models.MClassModels();
            string json = string.Empty;
            json = mcm.GetInfoProductinfo();
            TempData["JsonsClassinfopro"] = json;
            return View();
        }
        /// <summary>
        /// ValidateInput(false) turns off ASP.NET request validation for this action. Fields
        /// holding markup, such as HTML in Intro or Content, are then accepted instead of being
        /// rejected with a validation error.
        /// </summary>
        [ValidateInput(false)]
        public ActionResult AddProduct()
        {
            // ProductName, Brand and UserName default to the text '0' rather than empty. Brand and
            // UserName are converted to integers below, so '0' gives them a valid number.
            string ProductName = HttpContext.Request["ProductName"] == null ? "0" : HttpContext.Request["ProductName"].ToString();
            string ClassId = HttpContext.Request["ClassId"] == null ? "0" : HttpContext.Request["ClassId"].ToString();
            string Price = HttpContext.Request["Price"] == null ? "0" : HttpContext.Request["Price"].ToString();
            string State = HttpContext.Request["State"] == null ? "0" : HttpContext.Request["State"].ToString();
            string Stock = HttpContext.Request["Stock"] == null ? "0" : HttpContext.Request["Stock"].ToString();
            string Brand = HttpContext.Request["Brand"] == null ? "0" : HttpContext.Request["Brand"].ToString();
            string Img_Logo = HttpContext.Request["Img_Logo"] == null ? "" : HttpContext.Request["Img_Logo"].ToString();
            string Img_Big = HttpContext.Request["Img_Big"] == null ? "" : HttpContext.Request["Img_Big"].ToString();
            string Intro = HttpContext.Request["Intro"] == null ? "" : HttpContext.Request["Intro"].ToString();
            string Content = HttpContext.Request["Content"] == null ? "" : HttpContext.Request["Content"].ToString();
            // This value is read, but the entity's AddDate is set from the clock further down.
            string AddDate = HttpContext.Request["AddDate"] == null ? DateTime.Now.ToString() : HttpContext.Request["AddDate"].ToString();
            string ClickCount = HttpContext.Request["ClickCount"] == null ? "0" : HttpContext.Request["ClickCount"].ToString();
            string BuyCount = HttpContext.Request["BuyCount"] == null ? "0" : HttpContext.Request["BuyCount"].ToString();
            string UserName = HttpContext.Request["UserName"] == null ? "0" : HttpContext.Request["UserName"].ToString();
            string Point = HttpContext.Request["Point"] == null ? "0" : HttpContext.Request["Point"].ToString();
            string IsHtml = HttpContext.Request["IsHtml"] == null ? "0" : HttpContext.Request["IsHtml"].ToString();
            string Url = HttpContext.Request["Url"] == null ? "" : HttpContext.Request["Url"].ToString();
            string IntroMore = HttpContext.Request["IntroMore"] == null ? "" : HttpContext.Request["IntroMore"].ToString();

            MODEL.MProduct mpro = new MODEL.MProduct();
            mpro.ProductName = ProductName;
            // Each Convert.ToInt32 below throws on empty or non-numeric text. A posted ClassId,
            // State, Stock, Brand, ClickCount, BuyCount, UserName or Point must be a whole number,
            // while an absent one becomes 0.
            mpro.Classid = Convert.ToInt32(ClassId);
            // Convert.ToDecimal parses with the server's current culture. Under a culture that
            // uses a dot as the decimal separator, '12.50' becomes 12.5, and the default '0'
            // becomes 0.
            mpro.Price = Convert.ToDecimal(Price);
            mpro.State = Convert.ToInt32(State);
            mpro.Stock = Convert.ToInt32(Stock);
            mpro.Brand = Convert.ToInt32(Brand);
            mpro.Img_Logo = Img_Logo;
            mpro.Img_Big = Img_Big;
            // Line breaks become '</br>' and any stray CR or LF is removed. Tracing 'a\r\nb\nc':
            // the first Replace gives 'a</br>b\nc', the second changes nothing, and the third
            // gives 'a</br>bc'. A bare LF therefore joins its lines with no break.
            mpro.Intro = Intro.Replace("\r\n", "</br>").Replace("\r", "").Replace("\n", "");
            mpro.Content = Content.Replace("\r\n", "</br>").Replace("\r", "").Replace("\n", "");
            // An added product always gets the server's current local time as AddDate, whatever
            // text the request carried.
            mpro.AddDate = DateTime.Now;
            mpro.ClickCount = Convert.ToInt32(ClickCount);
            mpro.BuyCount = Convert.ToInt32(BuyCount);
            mpro.UserName = Convert.ToInt32(UserName);
            mpro.Point = Convert.ToInt32(Point);
            mpro.IntroMore = IntroMore.Replace("\r\n", "</br>").Replace("\r", "").Replace("\n", "");
            // Only the exact texts '1' and 'true' give true. 'True', '0', an empty value or an
            // absent field all give false, because the comparison is case-sensitive.
            mpro.IsHtml = IsHtml == "1" || IsHtml == "true";

            mpro.Url = Url;
            Models.ProductModels pm = new Shop.Models.ProductModels();

            // ProductModels.AddProduct receives the fully built entity, and its boolean becomes
            // the success literal under 'AddProductsJsons'.
            bool flag = pm.AddProduct(mpro);
            string json = string.Empty;
            if (flag)
            {
                json = "{success:'true'}";
            }
            else
            {
                json = "{success:'false'}";
            }
            TempData["AddProductsJsons"] = json;


            return View();
        }
        /// <summary>
        /// Mirrors AddProduct with three differences: it also reads ID to choose the product, it
        /// keeps the posted AddDate instead of taking the clock, and it calls UpdateProduct.
        /// Request validation is off here too, so markup in text fields is accepted.
        /// </summary>
        [ValidateInput(false)]
        public ActionResult UpdateProduct()
        {
            string id = HttpContext.Request["ID"] == null ? "0" : HttpContext.Request["ID"].ToString();
            string ProductName = HttpContext.Request["ProductName"] == null ? "0" : HttpContext.Request["ProductName"].ToString();
            string ClassId = HttpContext.Request["ClassId"] == null ? "0" : HttpContext.Request["ClassId"].ToString();
            string Price = HttpContext.Request["Price"] == null ? "0" : HttpContext.Request["Price"].ToString();
            string State = HttpContext.Request["State"] == null ? "0" : HttpContext.Request["State"].ToString();
            string Stock = HttpContext.Request["Stock"] == null ? "0" : HttpContext.Request["Stock"].ToString();
            string Brand = HttpContext.Request["Brand"] == null ? "0" : HttpContext.Request["Brand"].ToString();
            string Img_Logo = HttpContext.Request["Img_Logo"] == null ? "" : HttpContext.Request["Img_Logo"].ToString();
            string Img_Big = HttpContext.Request["Img_Big"] == null ? "" : HttpContext.Request["Img_Big"].ToString();
            string Intro = HttpContext.Request["Intro"] == null ? "" : HttpContext.Request["Intro"].ToString();
            string Content = HttpContext.Request["Content"] == null ? "" : HttpContext.Request["Content"].ToString();
            string AddDate = HttpContext.Request["AddDate"] == null ? DateTime.Now.ToString() : HttpContext.Request["AddDate"].ToString();
            string ClickCount = HttpContext.Request["ClickCount"] == null ? "0" : HttpContext.Request["ClickCount"].ToString();
            string BuyCount = HttpContext.Request["BuyCount"] == null ? "0" : HttpContext.Request["BuyCount"].ToString();
            string UserName = HttpContext.Request["UserName"] == null ? "0" : HttpContext.Request["UserName"].ToString();
            string Point = HttpContext.Request["Point"] == null ? "0" : HttpContext.Request["Point"].ToString();
            string IsHtml = HttpContext.Request["IsHtml"] == null ? "0" : HttpContext.Request["IsHtml"].ToString();
            string Url = HttpContext.Request["Url"] == null ? "" : HttpContext.Request["Url"].ToString();
            string IntroMore = HttpContext.Request["IntroMore"] == null ? "" : HttpContext.Request["IntroMore"].ToString();

            MODEL.MProduct mpro = new MODEL.MProduct();
            mpro.ProductName = ProductName;
            // ID selects the product to update. An absent ID gives 0 through the '0' default.
            mpro.Id = Convert.ToInt32(id);
            mpro.Classid = Convert.ToInt32(ClassId);
            mpro.Price = Convert.ToDecimal(Price);
            mpro.State = Convert.ToInt32(State);
            mpro.Stock = Convert.ToInt32(Stock);
            mpro.Brand = Convert.ToInt32(Brand);
            mpro.Img_Logo = Img_Logo;
            mpro.Img_Big = Img_Big;
            // Same newline conversion as in AddProduct, applied to Intro, Content and IntroMore
            // alike.
            mpro.Intro = Intro.Replace("\r\n", "</br>").Replace("\r", "").Replace("\n", "");
            mpro.Content = Content.Replace("\r\n", "</br>").Replace("\r", "").Replace("\n", "");
            // AddDate must parse with Convert.ToDateTime under the current culture. When the field
            // is absent, the fallback DateTime.Now.ToString() is produced and parsed in that same
            // culture, so it round-trips to the current time.
            mpro.AddDate = Convert.ToDateTime(AddDate);
            mpro.ClickCount = Convert.ToInt32(ClickCount);
            mpro.BuyCount = Convert.ToInt32(BuyCount);
            mpro.UserName = Convert.ToInt32(UserName);
            mpro.Point = Convert.ToInt32(Point);
            // Same mapping as in AddProduct: only '1' or 'true' sets IsHtml.
            mpro.IsHtml = IsHtml == "1" || IsHtml == "true";
            mpro.Url = Url;
            mpro.IntroMore = IntroMore.Replace("\r\n", "</br>").Replace("\r", "").Replace("\n", "");
            Models.ProductModels pm = new Shop.Models.ProductModels();

            bool flag = pm.UpdateProduct(mpro);
            string json = string.Empty;
            if (flag)
            {
                json = "{success:'true'}";
            }
            else
            {
                json = "{success:'false'}";
            }



            TempData["UpdateProductsJsons"] = json;


            return View();
        }
        /// <summary>
        /// Deletes a product by its id text, which is empty when absent. The outcome is stored
        /// under 'DelProductsJsons'.
        /// </summary>
        public ActionResult DelProduct()
        {
            string id = HttpContext.Request["id"] == null ? "" : HttpContext.Request["id"].ToString();
            Models.ProductModels pm = new Shop.Models.ProductModels();
            bool flag = pm.DelProduct(id);
            string json = string.Empty;
            if (flag)
            {
                json = "{success:'true'}";
            }
            else
            {
                json = "{success:'false'}";
            }
            TempData["DelProductsJsons"] = json;
            return View();
        }
        /// <summary>
        /// Fetches one product as JSON. GetProductByid is called with true as its second argument,
        /// and the result is stored under 'productJonso' exactly as spelled.
        /// </summary>
        public ActionResult GetProduct()
        {
            string id = HttpContext.Request["id"] == null ? "" : HttpContext.Request["id"].ToString();

            string json = string.Empty;
            Models.ProductModels pm = new Shop.Models.ProductModels();
            json = pm.GetProductByid(id, true);

            TempData["productJonso"] = json;


            return View();
        }
        /// <summary>
        /// Pages through products, not classes, through ProductModels.AllProduct. start and limit
        /// default to '0', the filter argument is empty, and the result is stored under
        /// 'JsonsProductminfo'.
        /// </summary>
        public ActionResult AllClassInfo()
        {
            string start = HttpContext.Request["start"] == null ? "0" : HttpContext.Request["start"].ToString();
            string limit = HttpContext.Request["limit"] == null ? "0" : HttpContext.Request["limit"].ToString();
            string json = string.Empty;
            Models.ProductModels pm = new Shop.Models.ProductModels();
            json = pm.AllProduct(start, limit, "");
            TempData["JsonsProductminfo"] = json;

            return View();
        }
        /// <summary>
        /// Pages through orders through MOrderModels.AllOrder with start and limit as text and an
        /// empty filter. The JSON is stored under 'JsonsOrderminfo'.
        /// </summary>
        public ActionResult AllOrderInfo()
        {
            string start = HttpContext.Request["start"] == null ? "0" : HttpContext.Request["start"].ToString();
            string limit = HttpContext.Request["limit"] == null ? "0" : HttpContext.Request["limit"].ToString();
            string json = string.Empty;
            Models.MOrderModels mo = new Shop.Models.MOrderModels();
            json = mo.AllOrder(start, limit, "");
            TempData["JsonsOrderminfo"] = json;
            return View();
        }
        /// <summary>
        /// Deletes an order by its id text, empty when absent, through MOrderModels.DeleteOrder.
        /// The outcome is stored under 'DelOrdersJsons'.
        /// </summary>
        public ActionResult DelOrderInfo()
        {
            string id = HttpContext.Request["id"] == null ? "" : HttpContext.Request["id"].ToString();
            Models.MOrderModels pm = new Shop.Models.MOrderModels();
            bool flag = pm.DeleteOrder(id);
            string json = string.Empty;
            if (flag)
            {
                json = "{success:'true'}";
            }
            else
            {
                json = "{success:'false'}";
            }
            TempData["DelOrdersJsons"] = json;
            return View();
        }
        /// <summary>
        /// Rebuilds a complete MOrder from the request and hands it to MOrderModels.UpdateOrder.
        /// Fields the client leaves out are set on the entity as their defaults: 0, empty text, or
        /// the current time for OrderTime. They are not loaded from the stored order.
        /// </summary>
        public ActionResult UpdateOrderInfo()
        {

            // ID selects the order to update. The key is upper-case 'ID', though the request
            // indexer finds it under other casings too.
            string Id = HttpContext.Request["ID"] == null ? "0" : HttpContext.Request["ID"].ToString();
            string OrderNum = HttpContext.Request["OrderNum"] == null ? "" : HttpContext.Request["OrderNum"].ToString();
            string Userid = HttpContext.Request["UserId"] == null ? "0" : HttpContext.Request["UserId"].ToString();
            string OrderTime = HttpContext.Request["OrderTime"] == null ? DateTime.Now.ToString() : HttpContext.Request["OrderTime"].ToString();
            string State = HttpContext.Request["State"] == null ? "0" : HttpContext.Request["State"].ToString();

            string Price = HttpContext.Request["Price"] == null ? "0" : HttpContext.Request["Price"].ToString();
            string Point = HttpContext.Request["Point"] == null ? "0" : HttpContext.Request["Point"].ToString();
            string Paytype = HttpContext.Request["Paytype"] == null ? "" : HttpContext.Request["Paytype"].ToString(); ;
            string RecName = HttpContext.Request["RecName"] == null ? "" : HttpContext.Request["RecName"].ToString(); ;
            string RecAddress = HttpContext.Request["RecAddress"] == null ? "" : HttpContext.Request["RecAddress"].ToString(); ;
            string RecZip = HttpContext.Request["RecZip"] == null ? "" : HttpContext.Request["RecZip"].ToString(); ;
            string RecTel = HttpContext.Request["RecTel"] == null ? "" : HttpContext.Request["RecTel"].ToString(); ;
            string RecMobile = HttpContext.Request["RecMobile"] == null ? "" : HttpContext.Request["RecMobile"].ToString(); ;
            string RecArieid = HttpContext.Request["RecArieid"] == null ? "0" : HttpContext.Request["RecArieid"].ToString();
            string Intro = HttpContext.Request["Intro"] == null ? "" : HttpContext.Request["Intro"].ToString(); ;
            string EmsType = HttpContext.Request["EmsType"] == null ? "" : HttpContext.Request["EmsType"].ToString(); ;
            string EmsState = HttpContext.Request["EmsState"] == null ? "" : HttpContext.Request["EmsState"].ToString(); ;
            string EmsNo = HttpContext.Request["EmsNo"] == null ? "" : HttpContext.Request["EmsNo"].ToString(); ;
            string EmsIntro = HttpContext.Request["EmsIntro"] == null ? "" : HttpContext.Request["EmsIntro"].ToString(); ;
            MODEL.MOrder mo = new MODEL.MOrder();
            mo.Id = Convert.ToInt32(Id);
            mo.OrderNum = OrderNum;
            mo.Userid = Convert.ToInt32(Userid);
            // OrderTime is parsed under the current culture. The absent-field fallback is the
            // current time's own text, so it parses back in that same culture.
            mo.OrderTime = Convert.ToDateTime(OrderTime);
            mo.State = Convert.ToInt32(State);
            // Price is parsed as a decimal under the current culture, as in the product actions.
            mo.Price = Convert.ToDecimal(Price);
            mo.Point = Convert.ToInt32(Point);
            // Paytype defaults to empty text, and Convert.ToInt32 throws FormatException on empty
            // text. The field must therefore be present and numeric for the update to reach
            // UpdateOrder.
            mo.Paytype = Convert.ToInt32(Paytype);
            mo.RecName = RecName;
            mo.RecAddress = RecAddress;
            mo.RecZip = RecZip;
            mo.RecTel = RecTel;
            mo.RecMobile = RecMobile;
            // RecArieid defaults to '0', so an absent value converts to 0 without error.
            mo.RecArieid = Convert.ToInt32(RecArieid);
            mo.Intro = Intro;
            // EmsType and EmsState also default to empty text and are converted to integers. Like
            // Paytype, each must be sent as a whole number.
            mo.EmsType = Convert.ToInt32(EmsType);
            mo.EmsState = Convert.ToInt32(EmsState);
            mo.EmsNo = EmsNo;
            mo.EmsIntro = EmsIntro;
            Models.MOrderModels pm = new Shop.Models.MOrderModels();
            // UpdateOrder runs only after every conversion above has succeeded. Its boolean
            // becomes the literal stored under 'UpdateordersJsons'.
            bool flag = pm.UpdateOrder(mo);
            string json = string.Empty;
            if (flag)
            {
                json = "{success:'true'}";
            }
            else
            {
                json = "{success:'false'}";
            }
            TempData["UpdateordersJsons"] = json;
            return View();
        }
        /// <summary>
        /// Returns one order as JSON through GetOrderById, with a capital O. The similarly named
        /// GetorderById used in GetOrderMoreInfo returns an MOrder entity instead of text.
        /// </summary>
        public ActionResult GetOrderSbyId()
        {

            string id = HttpContext.Request["id"] == null ? "" : HttpContext.Request["id"].ToString();

            string json = string.Empty;
            Models.MOrderModels mo = new Shop.Models.MOrderModels();
            json = mo.GetOrderById(id);
            TempData["OrdersmJonso"] = json;
            return View();

        }
        /// <summary>
        /// Builds HTML table rows listing the lines of one order. For each row, it shows a product
        /// link with the product name, the two parts of the row's ProductMoreInfo, the product's
        /// price and the row's count. The HTML is stored under 'mcadminordermoredt'. The id
        /// defaults to '0' when absent.
        /// </summary>
        public ActionResult GetOrderMoreInfo()
        {
            string id = HttpContext.Request["id"] == null ? "0" : HttpContext.Request["id"].ToString();



            string html = string.Empty;
            Models.MOrderModels mo = new Shop.Models.MOrderModels();
            Models.ProductModels mp = new Shop.Models.ProductModels();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            MODEL.MOrder mm = new MODEL.MOrder();
            mm = mo.GetorderById(id);







            System.Data.DataTable dt = new System.Data.DataTable();

            // GetOrderMoreById supplies one DataTable row per order line. An order with no lines
            // produces an empty string.
            dt = mo.GetOrderMoreById(id);
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                MODEL.MProduct mmp = new MODEL.MProduct();
                // Each row triggers its own product lookup by the row's productid column, so an
                // order with ten lines makes ten GetProductById calls.
                mmp = mp.GetProductById(dr["productid"].ToString());
                sb.Append("<tr><td >");
                // The link points to /index/views with the product's numeric id as the productid
                // query value. Because the id is an integer, it needs no encoding.
                sb.Append("<a href='/index/views?productid=");
                sb.Append(mmp.Id.ToString());
                sb.Append("'>");
                // The product name is HTML-encoded, so characters such as < and & show as text
                // instead of forming markup inside the cell.
                sb.Append(HttpUtility.HtmlEncode(mmp.ProductName));
                sb.Append("</a></td><td>");
                string[] separator = new string[] { "{$yc$}" };
                // ProductMoreInfo is split on the literal separator with empty parts kept. For
                // example, 'Red{$yc$}XL' gives 'Red' and 'XL'. The code reads index 1, so a value
                // without the separator yields a single element and throws
                // IndexOutOfRangeException for that request.
                string[] tempstr = dr["ProductMoreInfo"].ToString().Split(separator, StringSplitOptions.None);
                sb.Append(HttpUtility.HtmlEncode(tempstr[0]));
                sb.Append("</td><td>");
                sb.Append(HttpUtility.HtmlEncode(tempstr[1]));
                sb.Append("</td><td>");
                // The price comes from the product lookup rather than from the order row, and it
                // is written with decimal's default formatting under the current culture.
                sb.Append(mmp.Price.ToString());
                sb.Append("</td><td>");
                // The count cell is the row's 'count' column, appended as text without encoding.
                sb.Append(dr["count"].ToString());
                sb.Append("</td></tr>");
            }
            html = sb.ToString();
            TempData["mcadminordermoredt"] = html;
            return View();
        }
        /// <summary>
        /// Adds a brand from Name, Content, Img_Logo, Img_LogoB and Intro, each defaulting to empty
        /// text. No number is parsed, so this action cannot fail on conversion before
        /// MBrandMModels.AddBrand runs.
        /// </summary>
        public ActionResult AddBrand()
        {
            string Name = HttpContext.Request["Name"] == null ? "" : HttpContext.Request["Name"].ToString();
            string Content = HttpContext.Request["Content"] == null ? "" : HttpContext.Request["Content"].ToString();
            string Img_Logo = HttpContext.Request["Img_Logo"] == null ? "" : HttpContext.Request["Img_Logo"].ToString();
            string Img_LogoB = HttpContext.Request["Img_LogoB"] == null ? "" : HttpContext.Request["Img_LogoB"].ToString();
            string Intro = HttpContext.Request["Intro"] == null ? "" : HttpContext.Request["Intro"].ToString();
            MODEL.MBrand mm = new MODEL.MBrand();
            mm.Name = Name;
            mm.Content = Content;
            mm.Img_Logo = Img_Logo;
            mm.Img_LogoB = Img_LogoB;
            mm.Intro = Intro;



            Models.MBrandMModels mbmm = new Shop.Models.MBrandMModels();
            bool flag = mbmm.AddBrand(mm);
            string json = string.Empty;
            if (flag)
            {
                json = "{success:'true'}";
            }
            else
            {
                json = "{success:'false'}";
            }
            TempData["AddBrandJsons"] = json;
            return View();
        }
        /// <summary>
        /// Updates a brand. It takes the same fields as AddBrand plus id, which defaults to '0' and
        /// must be a whole number when sent. The outcome is stored under 'updateBrandJsons'.
        /// </summary>
        public ActionResult UpdateBrand()
        {
            string id = HttpContext.Request["id"] == null ? "0" : HttpContext.Request["id"].ToString();
            string Name = HttpContext.Request["Name"] == null ? "" : HttpContext.Request["Name"].ToString();
            string Content = HttpContext.Request["Content"] == null ? "" : HttpContext.Request["Content"].ToString();
            string Img_Logo = HttpContext.Request["Img_Logo"] == null ? "" : HttpContext.Request["Img_Logo"].ToString();
            string Img_LogoB = HttpContext.Request["Img_LogoB"] == null ? "" : HttpContext.Request["Img_LogoB"].ToString();
            string Intro = HttpContext.Request["Intro"] == null ? "" : HttpContext.Request["Intro"].ToString();
            MODEL.MBrand mm = new MODEL.MBrand();
            mm.Name = Name;
            mm.Content = Content;
            mm.Img_Logo = Img_Logo;
            mm.Img_LogoB = Img_LogoB;
            mm.Intro = Intro;
            mm.Id = Convert.ToInt32(id);

            Models.MBrandMModels mbmm = new Shop.Models.MBrandMModels();
            bool flag = mbmm.UpdateBrand(mm);
            string json = string.Empty;
            if (flag)
            {
                json = "{success:'true'}";
            }
            else
            {
                json = "{success:'false'}";
            }

            TempData["updateBrandJsons"] = json;
            return View();
        }
        /// <summary>
        /// Deletes a brand by its id text, empty when absent, and stores the outcome under
        /// 'delBrandJsons'.
        /// </summary>
        public ActionResult DelBrand()
        {
            string id = HttpContext.Request["id"] == null ? "" : HttpContext.Request["id"].ToString();

            Models.MBrandMModels mbmm = new Shop.Models.MBrandMModels();
            bool flag = mbmm.DelBrand(id);
            string json = string.Empty;
            if (flag)
            {
                json = "{success:'true'}";
            }
            else
            {
                json = "{success:'false'}";
            }

            TempData["delBrandJsons"] = json;
            return View();
        }
        /// <summary>
        /// Pages through brands with start and limit as text and an empty filter. The result is
        /// stored under 'AllBrandJsons'.
        /// </summary>
        public ActionResult AllBrand()
        {
            string start = HttpContext.Request["start"] == null ? "0" : HttpContext.Request["start"].ToString();
            string limit = HttpContext.Request["limit"] == null ? "0" : HttpContext.Request["limit"].ToString();


            Models.MBrandMModels mbmm = new Shop.Models.MBrandMModels();
            string json = string.Empty;
            json = mbmm.AllBrand(start, limit, "");
            TempData["AllBrandJsons"] = json;
            return View();
        }
        /// <summary>
        /// Returns one brand as JSON under 'GetbrandByidjsons'. The id text is passed through
        /// unchanged.
        /// </summary>
        public ActionResult GetBrandById()
        {
            string id = HttpContext.Request["id"] == null ? "" : HttpContext.Request["id"].ToString();

            Models.MBrandMModels mbmm = new Shop.Models.MBrandMModels();
            string json = string.Empty;
            json = mbmm.GetBrandById(id);
            TempData["GetbrandByidjsons"] = json;
            return View();
        }
        /// <summary>
        /// Takes no input. It stores the text from MBrandMModels.GetInfoProductinfo under
        /// 'JsonsBrandfopro'.
        /// </summary>
        public ActionResult BrandInfoProduct()
        {
            Models.MBrandMModels mbmm = new Shop.Models.MBrandMModels();
            string json = string.Empty;
            json = mbmm.GetInfoProductinfo();
            TempData["JsonsBrandfopro"] = json;
            return View();
        }


        /// <summary>
        /// Adds a payment entry into an MPar. Unlike most add actions, it also reads an id, which
        /// defaults to '0' and is converted to an integer. The text fields default to empty.
        /// </summary>
        public ActionResult AddPay()
        {
            string id = HttpContext.Request["id"] == null ? "0" : HttpContext.Request["id"].ToString();
            string Name = HttpContext.Request["Name"] == null ? "" : HttpContext.Request["Name"].ToString();
            string PayUserName = HttpContext.Request["PayUserName"] == null ? "" : HttpContext.Request["PayUserName"].ToString();
            string PayPass = HttpContext.Request["PayPass"] == null ? "" : HttpContext.Request["PayPass"].ToString();
            string PayKey = HttpContext.Request["PayKey"] == null ? "" : HttpContext.Request["PayKey"].ToString();
            string PayKeyMore = HttpContext.Request["PayKeyMore"] == null ? "" : HttpContext.Request["PayKeyMore"].ToString();
            string Intro = HttpContext.Request["Intro"] == null ? "" : HttpContext.Request["Intro"].ToString();
            string Flag = HttpContext.Request["Flag"] == null ? "0" : HttpContext.Request["Flag"].ToString();
            MODEL.MPar m = new MODEL.MPar();
            m.Id = Convert.ToInt32(id);
            m.Name = Name;
            m.PayUserName = PayUserName;
            m.PayPass = PayPass;
            m.PayKey = PayKey;
            m.PayKeyMore = PayKeyMore;
            m.Intro = Intro;
            // The posted Flag text '0', which is also the default when the field is absent, maps
            // to true. Any other text, such as '1', maps to false.
            m.Flag = Flag == "0" ? true : false;


            Models.MPayMModels mp = new Shop.Models.MPayMModels();
            // MPayMModels.AddPay's boolean becomes the literal stored under 'AddPaysJsons'.
            bool flag = mp.AddPay(m);
            string json = string.Empty;
            if (flag)
            {
                json = "{success:'true'}";
            }
            else
            {
                json = "{success:'false'}";
            }
            TempData["AddPaysJsons"] = json;
            return View();
        }
        /// <summary>
        /// Same field reading and Flag mapping as AddPay, but it calls UpdatePay. The id picks the
        /// entry, and the outcome is stored under 'UpdatePaysJsons'.
        /// </summary>
        public ActionResult UpdatePay()
        {
            string id = HttpContext.Request["id"] == null ? "0" : HttpContext.Request["id"].ToString();
            string Name = HttpContext.Request["Name"] == null ? "" : HttpContext.Request["Name"].ToString();
            string PayUserName = HttpContext.Request["PayUserName"] == null ? "" : HttpContext.Request["PayUserName"].ToString();
            string PayPass = HttpContext.Request["PayPass"] == null ? "" : HttpContext.Request["PayPass"].ToString();
            string PayKey = HttpContext.Request["PayKey"] == null ? "" : HttpContext.Request["PayKey"].ToString();
            string PayKeyMore = HttpContext.Request["PayKeyMore"] == null ? "" : HttpContext.Request["PayKeyMore"].ToString();
            string Intro = HttpContext.Request["Intro"] == null ? "" : HttpContext.Request["Intro"].ToString();
            string Flag = HttpContext.Request["Flag"] == null ? "0" : HttpContext.Request["Flag"].ToString();
            MODEL.MPar m = new MODEL.MPar();
            m.Id = Convert.ToInt32(id);
            m.Name = Name;
            m.PayUserName = PayUserName;
            m.PayPass = PayPass;
            m.PayKey = PayKey;
            m.PayKeyMore = PayKeyMore;
            m.Intro = Intro;
            m.Flag = Flag == "0" ? true : false;


            Models.MPayMModels mp = new Shop.Models.MPayMModels();
            bool flag = mp.UpdatePay(m);
            string json = string.Empty;
            if (flag)
            {
                json = "{success:'true'}";
            }
            else
            {
                json = "{success:'false'}";
            }
            TempData["UpdatePaysJsons"] = json;
            return View();
        }
        /// <summary>
        /// Deletes a payment entry by its id text and stores the outcome under 'DelpaysJsons'.
        /// </summary>
        public ActionResult DelPay()
        {
            string id = HttpContext.Request["id"] == null ? "" : HttpContext.Request["id"].ToString();

            Models.MPayMModels mp = new Shop.Models.MPayMModels();
            bool flag = mp.DelPay(id);
            string json = string.Empty;
            if (flag)
            {
                json = "{success:'true'}";
            }
            else
            {
                json = "{success:'false'}";
            }
            TempData["DelpaysJsons"] = json;
            return View();
        }
        /// <summary>
        /// Returns one payment entry as JSON, stored under 'GetPayJsons'.
        /// </summary>
        public ActionResult GetPayByid()
        {
            string id = HttpContext.Request["id"] == null ? "id" : HttpContext.Request["id"].ToString();

            Models.MPayMModels mp = new Shop.Models.MPayMModels();
            string json = string.Empty;
            json = mp.GetPayById(id);
            TempData["GetPayJsons"] = json;


            return View();
        }
        /// <summary>
        /// Pages through payment entries with start and limit as text and an empty filter. The
        /// result is stored under 'AllpaysJsons'.
        /// </summary>
        public ActionResult AllPay()
        {
            string start = HttpContext.Request["start"] == null ? "0" : HttpContext.Request["start"].ToString();
            string limit = HttpContext.Request["limit"] == null ? "0" : HttpContext.Request["limit"].ToString();


            Models.MPayMModels mp = new Shop.Models.MPayMModels();
            string json = string.Empty;
            json = mp.AllPay(start, limit, "");
            TempData["AllpaysJsons"] = json;
            return View();
        }





        /// <summary>
        /// Adds a shipping entry into an MEms from id, Name, Price, Intro and Flag. id defaults to
        /// '0', and Price is parsed as a decimal under the current culture.
        /// </summary>
        public ActionResult AddShip()
        {
            string id = HttpContext.Request["id"] == null ? "0" : HttpContext.Request["id"].ToString();
            string Name = HttpContext.Request["Name"] == null ? "" : HttpContext.Request["Name"].ToString();
            string Price = HttpContext.Request["Price"] == null ? "0" : HttpContext.Request["Price"].ToString();
            string Intro = HttpContext.Request["Intro"] == null ? "" : HttpContext.Request["Intro"].ToString();
            string Flag = HttpContext.Request["Flag"] == null ? "0" : HttpContext.Request["Flag"].ToString();
            MODEL.MEms m = new MODEL.MEms();
            m.Id = Convert.ToInt32(id);
            m.Name = Name;
            m.Intro = Intro;
            m.Price = Convert.ToDecimal(Price);
            // Same mapping as for payment entries: the text '0', or an absent field, gives true,
            // and anything else gives false.
            m.Flag = Flag == "0" ? true : false;



            Models.MShipMModels mp = new Shop.Models.MShipMModels();
            bool flag = mp.AddShip(m);
            string json = string.Empty;
            if (flag)
            {
                json = "{success:'true'}";
            }
            else
            {
                json = "{success:'false'}";
            }
            TempData["AddShipsJsons"] = json;
            return View();
        }
        /// <summary>
        /// Updates a shipping entry with the same fields and Flag mapping as AddShip, through
        /// MShipMModels.UpdateShip. The outcome is stored under 'UpdateShipsJsons'.
        /// </summary>
        public ActionResult UpdateShip()
        {
            string id = HttpContext.Request["id"] == null ? "0" : HttpContext.Request["id"].ToString();
            string Name = HttpContext.Request["Name"] == null ? "" : HttpContext.Request["Name"].ToString();
            string Price = HttpContext.Request["Price"] == null ? "0" : HttpContext.Request["Price"].ToString();
            string Intro = HttpContext.Request["Intro"] == null ? "" : HttpContext.Request["Intro"].ToString();
            string Flag = HttpContext.Request["Flag"] == null ? "0" : HttpContext.Request["Flag"].ToString();
            MODEL.MEms m = new MODEL.MEms();
            m.Id = Convert.ToInt32(id);
            m.Name = Name;
            m.Intro = Intro;
            m.Price = Convert.ToDecimal(Price);
            m.Flag = Flag == "0" ? true : false;



            Models.MShipMModels mp = new Shop.Models.MShipMModels();
            bool flag = mp.UpdateShip(m);
            string json = string.Empty;
            if (flag)
            {
                json = "{success:'true'}";
            }
            else
            {
                json = "{success:'false'}";
            }
            TempData["UpdateShipsJsons"] = json;
            return View();
        }
        /// <summary>
        /// Deletes a shipping entry by its id text, empty when absent, and stores the outcome under
        /// 'DelShipsJsons'.
        /// </summary>
        public ActionResult DelShip()
        {
            string id = HttpContext.Request["id"] == null ? "" : HttpContext.Request["id"].ToString();

            Models.MShipMModels mp = new Shop.Models.MShipMModels();
            bool flag = mp.DelShip(id);
            string json = string.Empty;
            if (flag)
            {
                json = "{success:'true'}";
            }
            else
            {
                json = "{success:'false'}";
            }
            TempData["DelShipsJsons"] = json;
            return View();
        }
        /// <summary>
        /// Returns one shipping entry as JSON under 'GetShipByidMJsons'.
        /// </summary>
        public ActionResult GetShipById()
        {
            string id = HttpContext.Request["id"] == null ? "id" : HttpContext.Request["id"].ToString();

            Models.MShipMModels mp = new Shop.Models.MShipMModels();
            string json = string.Empty;
            json = mp.GetShipById(id);
            TempData["GetShipByidMJsons"] = json;


            return View();
        }
        /// <summary>
        /// Pages through shipping entries with start and limit as text and an empty filter. The
        /// result is stored under 'AllShipsJsons'.
        /// </summary>
        public ActionResult AllShip()
        {
            string start = HttpContext.Request["start"] == null ? "0" : HttpContext.Request["start"].ToString();
            string limit = HttpContext.Request["limit"] == null ? "0" : HttpContext.Request["limit"].ToString();


            Models.MShipMModels mp = new Shop.Models.MShipMModels();
            string json = string.Empty;
            json = mp.AllShip(start, limit, "");
            TempData["AllShipsJsons"] = json;
            return View();
        }




        public ActionResult AddConfig()
        {
            bool flag = false;
            string json = string.Empty;
            if (flag)
            {
                json = "{success:'true'}";
            }
            else
            {
                json = "{success:'false'}";
            }
            TempData["AddBrandJsons"] = json;
            return View();
        }
        /// <summary>
        /// Changes only the value of a configuration entry. The entry is chosen by id, which
        /// defaults to 0, and the new text comes from the lower-case 'value' key, defaulting to
        /// empty text.
        /// </summary>
        public ActionResult UpdateConfig()
        {
            string id = HttpContext.Request["id"] == null ? "0" : HttpContext.Request["id"].ToString();
            string Value = HttpContext.Request["value"] == null ? "" : HttpContext.Request["value"].ToString();


            Models.MConfigMModels mbmm = new Shop.Models.MConfigMModels();
            MODEL.MConfig mm = new MODEL.MConfig();
            mm.Id = Convert.ToInt32(id);
            mm.Value = Value;
            bool flag = mbmm.UpdateConfig(mm);
            string json = string.Empty;
            if (flag)
            {
                json = "{success:'true'}";
            }
            else
            {
                json = "{success:'false'}";
            }

            TempData["UpdateConfigJsons"] = json;
            return View();
        }
        public ActionResult DelConfig()
        {
            bool flag = false;

            string json = string.Empty;
            if (flag)
            {
                json = "{success:'true'}";
            }
            else
            {
                json = "{success:'false'}";
            }

            TempData["AddBrandJsons"] = json;
            return View();
        }
        /// <summary>
        /// Returns one configuration entry as JSON, stored under 'GetConfigJsons'.
        /// </summary>
        public ActionResult GetConfigById()
        {
            string id = HttpContext.Request["id"] == null ? "id" : HttpContext.Request["id"].ToString();

            Models.MConfigMModels mp = new Shop.Models.MConfigMModels();
            string json = string.Empty;
            json = mp.GetConfigById(id);
            TempData["GetConfigJsons"] = json;


            return View();
        }
        /// <summary>
        /// Pages through configuration entries with start and limit as text and an empty filter.
        /// The result is stored under 'AllConfigJsons'.
        /// </summary>
        public ActionResult AllConfig()
        {
            string start = HttpContext.Request["start"] == null ? "0" : HttpContext.Request["start"].ToString();
            string limit = HttpContext.Request["limit"] == null ? "0" : HttpContext.Request["limit"].ToString();


            Models.MConfigMModels mp = new Shop.Models.MConfigMModels();
            string json = string.Empty;
            json = mp.AllConfig(start, limit, "");
            TempData["AllConfigJsons"] = json;
            return View();
        }

        /// <summary>
        /// Creates a member from the request, filling every MMember field shown. userstate, classid
        /// and sex default to '0' and are converted to integers. BirthDay and the text fields are
        /// handled as noted below.
        /// </summary>
        public ActionResult AddMember()
        {
            string id = HttpContext.Request["id"] == null ? "0" : HttpContext.Request["id"].ToString();
            string UserName = HttpContext.Request["UserName"] == null ? "" : HttpContext.Request["UserName"].ToString();
            string UserPwd = HttpContext.Request["userpwd"] == null ? "" : HttpContext.Request["userpwd"].ToString();
            string intro = HttpContext.Request["intro"] == null ? "" : HttpContext.Request["intro"].ToString();
            string userstate = HttpContext.Request["userstate"] == null ? "0" : HttpContext.Request["userstate"].ToString();
            string classid = HttpContext.Request["classid"] == null ? "0" : HttpContext.Request["classid"].ToString();
            string mobile = HttpContext.Request["mobile"] == null ? "" : HttpContext.Request["mobile"].ToString();
            string email = HttpContext.Request["email"] == null ? "" : HttpContext.Request["email"].ToString();
            string address = HttpContext.Request["address"] == null ? "" : HttpContext.Request["address"].ToString();
            string phone = HttpContext.Request["phone"] == null ? "" : HttpContext.Request["phone"].ToString();
            string qq = HttpContext.Request["qq"] == null ? "" : HttpContext.Request["qq"].ToString();
            string msn = HttpContext.Request["msn"] == null ? "" : HttpContext.Request["msn"].ToString();
            string sex = HttpContext.Request["sex"] == null ? "0" : HttpContext.Request["sex"].ToString();
            // When BirthDay is absent, DateTime.MinValue's text is used. Convert.ToDateTime parses
            // it back in the same culture, so an absent birthday is stored as DateTime.MinValue. A
            // posted birthday must parse under the current culture.
            string BirthDay = HttpContext.Request["BirthDay"] != null ? HttpContext.Request["BirthDay"].ToString() : DateTime.MinValue.ToString();
            string fax = HttpContext.Request["fax"] == null ? "" : HttpContext.Request["fax"].ToString();
            string zipcode = HttpContext.Request["zipcode"] == null ? "" : HttpContext.Request["zipcode"].ToString();
            string Name = HttpContext.Request["Name"] == null ? "" : HttpContext.Request["name"].ToString();
            MODEL.MMember mm = new MODEL.MMember();
            mm.Id = Convert.ToInt32(id);
            mm.UserName = UserName;
            mm.UserPwd = UserPwd;
            mm.Intro = intro;
            mm.UserState = Convert.ToInt32(userstate);
            mm.ClassId = Convert.ToInt32(classid);
            mm.Mobile = mobile;
            mm.Email = email;
            mm.Address = address;
            mm.Phone = phone;
            mm.Qq = qq;
            mm.Msn = msn;
            // sex is stored as an integer. A posted value must be a whole number, and an absent
            // one gives 0.
            mm.Sex = Convert.ToInt32(sex);
            mm.BirthDay = Convert.ToDateTime(BirthDay);
            mm.Fax = fax;
            mm.ZipCode = zipcode;
            mm.Name = Name;
            Models.MemberModels mbmm = new Shop.Models.MemberModels();
            // MemberModels.CreateMeber, spelled as shown, receives the filled entity. Its boolean
            // becomes the literal under 'AddMembersJsons'.
            bool flag = mbmm.CreateMeber(mm);
            string json = string.Empty;
            if (flag)
            {
                json = "{success:'true'}";
            }
            else
            {
                json = "{success:'false'}";
            }
            TempData["AddMembersJsons"] = json;
            return View();
        }
        /// <summary>
        /// Updates a member with the same field reading and conversions as AddMember, including the
        /// BirthDay fallback. It calls UpdateMember, and the id picks the member.
        /// </summary>
        public ActionResult UpdateMember()
        {
            string id = HttpContext.Request["id"] == null ? "0" : HttpContext.Request["id"].ToString();
            string UserName = HttpContext.Request["UserName"] == null ? "" : HttpContext.Request["UserName"].ToString();
            string UserPwd = HttpContext.Request["userpwd"] == null ? "" : HttpContext.Request["userpwd"].ToString();
            string intro = HttpContext.Request["intro"] == null ? "" : HttpContext.Request["intro"].ToString();
            string userstate = HttpContext.Request["userstate"] == null ? "0" : HttpContext.Request["userstate"].ToString();
            string classid = HttpContext.Request["classid"] == null ? "0" : HttpContext.Request["classid"].ToString();
            string mobile = HttpContext.Request["mobile"] == null ? "" : HttpContext.Request["mobile"].ToString();
            string email = HttpContext.Request["email"] == null ? "" : HttpContext.Request["email"].ToString();
            string address = HttpContext.Request["address"] == null ? "" : HttpContext.Request["address"].ToString();
            string phone = HttpContext.Request["phone"] == null ? "" : HttpContext.Request["phone"].ToString();
            string qq = HttpContext.Request["qq"] == null ? "" : HttpContext.Request["qq"].ToString();
            string msn = HttpContext.Request["msn"] == null ? "" : HttpContext.Request["msn"].ToString();
            string sex = HttpContext.Request["sex"] == null ? "0" : HttpContext.Request["sex"].ToString();
            string BirthDay = HttpContext.Request["BirthDay"] != null ? HttpContext.Request["BirthDay"].ToString() : DateTime.MinValue.ToString();
            string fax = HttpContext.Request["fax"] == null ? "" : HttpContext.Request["fax"].ToString();
            string zipcode = HttpContext.Request["zipcode"] == null ? "" : HttpContext.Request["zipcode"].ToString();
            string Name = HttpContext.Request["Name"] == null ? "" : HttpContext.Request["name"].ToString();
            MODEL.MMember mm = new MODEL.MMember();
            // The id defaults to '0'. A request without it sends a member entity with Id 0 to
            // UpdateMember.
            mm.Id = Convert.ToInt32(id);
            mm.UserName = UserName;
            mm.UserPwd = UserPwd;
            mm.Intro = intro;
            mm.UserState = Convert.ToInt32(userstate);
            mm.ClassId = Convert.ToInt32(classid);
            mm.Mobile = mobile;
            mm.Email = email;
            mm.Address = address;
            mm.Phone = phone;
            mm.Qq = qq;
            mm.Msn = msn;
            mm.Sex = Convert.ToInt32(sex);
            mm.BirthDay = Convert.ToDateTime(BirthDay);
            mm.Fax = fax;
            mm.ZipCode = zipcode;
            mm.Name = Name;
            Models.MemberModels mbmm = new Shop.Models.MemberModels();
            bool flag = mbmm.UpdateMember(mm);
            string json = string.Empty;
            if (flag)
            {
                json = "{success:'true'}";
            }
            else
            {
                json = "{success:'false'}";
            }
            TempData["UpdatemenbersmJsons"] = json;
            return View();
        }
        /// <summary>
        /// Deletes a member by its id text and stores the outcome under 'DelMembersJsons'.
        /// </summary>
        public ActionResult DeleteMember()
        {
            string id = HttpContext.Request["id"] == null ? "" : HttpContext.Request["id"].ToString();

            Models.MemberModels mbmm = new Shop.Models.MemberModels();
            bool flag = mbmm.DelMember(id);
            string json = string.Empty;
            if (flag)
            {
                json = "{success:'true'}";
            }
            else
            {
                json = "{success:'false'}";
            }
            TempData["DelMembersJsons"] = json;
            return View();
        }
        /// <summary>
        /// Returns one member as JSON from GetMemberInfoByid, stored under 'GetMembermJsons'.
        /// </summary>
        public ActionResult GetMemberById()
        {
            string id = HttpContext.Request["id"] == null ? "" : HttpContext.Request["id"].ToString();

            Models.MemberModels mbmm = new Shop.Models.MemberModels();
            string json = mbmm.GetMemberInfoByid(id);
            TempData["GetMembermJsons"] = json;
            return View();
        }
        /// <summary>
        /// Pages through members with start and limit as text and an empty filter. The result is
        /// stored under 'AllMembereJsons'.
        /// </summary>
        public ActionResult AllMember()
        {
            string start = HttpContext.Request["start"] == null ? "0" : HttpContext.Request["start"].ToString();
            string limit = HttpContext.Request["limit"] == null ? "0" : HttpContext.Request["limit"].ToString();
            Models.MemberModels mbmm = new Shop.Models.MemberModels();
            string json = mbmm.AllMember(start, limit, "");
            TempData["AllMembereJsons"] = json;
            return View();
        }

        /// <summary>
        /// Request validation is off for this action, so article Content may carry markup. ID,
        /// Classid, flag and istj default to '0' and are converted to integers.
        /// </summary>
        [ValidateInput(false)]
        public ActionResult AddArticle()
        {
            string ID = HttpContext.Request["ID"] == null ? "0" : HttpContext.Request["ID"].ToString();
            string Name = HttpContext.Request["Name"] == null ? "" : HttpContext.Request["Name"].ToString();
            string Classid = HttpContext.Request["Classid"] == null ? "0" : HttpContext.Request["Classid"].ToString();
            string Content = HttpContext.Request["Content"] == null ? "" : HttpContext.Request["Content"].ToString();
            string flag = HttpContext.Request["flag"] == null ? "0" : HttpContext.Request["flag"].ToString();
            string istj = HttpContext.Request["istj"] == null ? "0" : HttpContext.Request["istj"].ToString();

            MODEL.MArticle mm = new MODEL.MArticle();
            mm.ID = Convert.ToInt32(ID);
            mm.Name = Name;
            mm.Classid = Convert.ToInt32(Classid);
            // Same newline handling as for products: CRLF becomes '</br>', and any remaining CR or
            // LF is dropped.
            mm.Content = Content.Replace("\r\n", "</br>").Replace("\r", "").Replace("\n", "");
            mm.Flag = Convert.ToInt32(flag);
            mm.Istj = Convert.ToInt32(istj);
            Models.MArticleModels mbmm = new Shop.Models.MArticleModels();
            // The outcome variable is named f because flag already holds the article's flag text.
            bool f = mbmm.AddArticle(mm);
            string json = string.Empty;
            if (f)
            {
                json = "{success:'true'}";
            }
            else
            {
                json = "{success:'false'}";
            }
            TempData["AddArticleJsons"] = json;
            return View();
        }
        /// <summary>
        /// Pages through articles with start and limit as text and an empty filter. The result is
        /// stored under 'AllArticleJsons'.
        /// </summary>
        public ActionResult AllArticle()
        {
            string start = HttpContext.Request["start"] == null ? "0" : HttpContext.Request["start"].ToString();
            string limit = HttpContext.Request["limit"] == null ? "0" : HttpContext.Request["limit"].ToString();
            Models.MArticleModels mbmm = new Shop.Models.MArticleModels();
            string json = mbmm.AllArticle(start, limit, "");
            TempData["AllArticleJsons"] = json;
            return View();
        }

        /// <summary>
        /// Updates an article with request validation off. It reads the same fields as AddArticle,
        /// and ID selects the article that UpdateArticle changes.
        /// </summary>
        [ValidateInput(false)]
        public ActionResult UpdateArticle()
        {
            string ID = HttpContext.Request["ID"] == null ? "0" : HttpContext.Request["ID"].ToString();
            string Name = HttpContext.Request["Name"] == null ? "" : HttpContext.Request["Name"].ToString();
            string Classid = HttpContext.Request["Classid"] == null ? "0" : HttpContext.Request["Classid"].ToString();
            string Content = HttpContext.Request["Content"] == null ? "" : HttpContext.Request["Content"].ToString();
            string flag = HttpContext.Request["flag"] == null ? "0" : HttpContext.Request["flag"].ToString();
            string istj = HttpContext.Request["istj"] == null ? "0" : HttpContext.Request["istj"].ToString();

            MODEL.MArticle mm = new MODEL.MArticle();
            mm.ID = Convert.ToInt32(ID);
            mm.Name = Name;
            mm.Classid = Convert.ToInt32(Classid);
            mm.Content = Content.Replace("\r\n", "</br>").Replace("\r", "");
            mm.Flag = Convert.ToInt32(flag);
            mm.Istj = Convert.ToInt32(istj);
            Models.MArticleModels mbmm = new Shop.Models.MArticleModels();
            bool f = mbmm.UpdateArticle(mm);
            string json = string.Empty;
            if (f)
            {
                json = "{success:'true'}";
            }
            else
            {
                json = "{success:'false'}";
            }
            TempData["UpdateArticleJsons"] = json;
            return View();
        }
        /// <summary>
        /// Deletes an article by its id text and stores the outcome under 'DelArticleJsons'.
        /// </summary>
        public ActionResult DelArticle()
        {
            string id = HttpContext.Request["id"] == null ? "" : HttpContext.Request["id"].ToString();

            Models.MArticleModels mbmm = new Shop.Models.MArticleModels();
            bool flag = mbmm.DelArticle(id);
            string json = string.Empty;
            if (flag)
            {
                json = "{success:'true'}";
            }
            else
            {
                json = "{success:'false'}";
            }
            TempData["DelArticleJsons"] = json;
            return View();
        }
        /// <summary>
        /// Returns one article as JSON under 'GetArticleJsons'. The id text is passed unchanged.
        /// </summary>
        public ActionResult GetArticleById()
        {
            string id = HttpContext.Request["id"] == null ? "" : HttpContext.Request["id"].ToString();
            Models.MArticleModels mbmm = new Shop.Models.MArticleModels();
            string json = mbmm.GetArticleById(id);
            TempData["GetArticleJsons"] = json;
            return View();
        }
        /// <summary>
        /// Lists article classes for the parent given under the key 'id'. Unlike ClassInfoByPid,
        /// the parent defaults to empty text rather than '0' when absent.
        /// </summary>
        public ActionResult ArticleClassInfoByPid()
        {
            string pid = HttpContext.Request["id"] == null ? "" : HttpContext.Request["id"].ToString();
            string json = string.Empty;
            Models.MClassModels mbmm = new Shop.Models.MClassModels();
            json = mbmm.GetArticleClassInfo(pid);
            TempData["ArticleClassjsons"] = json;
            return View();
        }
        /// <summary>
        /// Builds the list shown under 'GetIndexGonggaoJsons' from a fixed query. Nothing is read
        /// from the request.
        /// </summary>
        public ActionResult GetIndexGonggao()
        {
            string json = string.Empty;
            Models.MArticleModels mm = new Shop.Models.MArticleModels();
            System.Data.DataTable dt = new System.Data.DataTable();
            // The two text fragments are passed to GetArticleByFiter as written. They ask for the
            // top ten rows with classid 10, newest id first.
            dt = mm.GetArticleByFiter(" top 10", " 1=1 and classid=10 order by id desc ");
            // The row count of the returned table is passed as the total to ArticleJson. With
            // seven matching rows, ArticleJson receives the table and 7.
            TempData["GetIndexGonggaoJsons"] = mm.ArticleJson(dt, dt.Rows.Count);
            return View();
        }


        /// <summary>
        /// Pages through ads with start and limit as text and an empty filter. The result is stored
        /// under 'AllMadJsons'.
        /// </summary>
        public ActionResult AllMadInfo()
        {
            string start = HttpContext.Request["start"] == null ? "0" : HttpContext.Request["start"].ToString();
            string limit = HttpContext.Request["limit"] == null ? "0" : HttpContext.Request["limit"].ToString();
            Models.MAdModels mad = new Shop.Models.MAdModels();
            string json = mad.AllMad(start, limit, "");
            TempData["AllMadJsons"] = json;
            return View();
        }
        /// <summary>
        /// Updates an ad. The id comes from the 'id' key, defaults to '0' and must be a whole
        /// number. The name, picture, title and URL fields default to empty text.
        /// </summary>
        public ActionResult UpdateMadInfo()
        {
            string adid = HttpContext.Request["id"] == null ? "0" : HttpContext.Request["id"].ToString();
            string Adname = HttpContext.Request["Adname"] == null ? "" : HttpContext.Request["Adname"].ToString();
            string Adpic = HttpContext.Request["Adpic"] == null ? "" : HttpContext.Request["Adpic"].ToString();
            string adtitle = HttpContext.Request["adtitle"] == null ? "" : HttpContext.Request["adtitle"].ToString();
            string adurl = HttpContext.Request["adurl"] == null ? "" : HttpContext.Request["adurl"].ToString();
            MODEL.MAD mm = new MODEL.MAD();
            mm.Id = Convert.ToInt32(adid);
            mm.Adname = Adname;
            mm.Adpic = Adpic;
            mm.Adtitle = adtitle;
            mm.Adurl = adurl;
            Models.MAdModels mad = new Shop.Models.MAdModels();
            bool flag = mad.UpdateMad(mm);
            string json = string.Empty;
            if (flag)
            {
                json = "{success:'true'}";
            }
            else
            {
                json = "{success:'false'}";
            }


            TempData["UpdateMadJsons"] = json;
            return View();
        }
        /// <summary>
        /// Returns one ad as JSON under 'GetMadJsons'. The id text defaults to '0' when absent.
        /// </summary>
        public ActionResult GetMadInfoById()
        {
            string id = HttpContext.Request["id"] == null ? "0" : HttpContext.Request["id"].ToString();
            Models.MAdModels mad = new Shop.Models.MAdModels();
            string json = mad.GetMadByid(id);
            TempData["GetMadJsons"] = json;
            return View();
        }


        /// <summary>
        /// UpFiles, UpFilesAD and UpFilespro each just render their own view; the controller reads
        /// nothing for them.
        /// </summary>
        public ActionResult UpFiles()
        {
            return View();
        }
        public ActionResult UpFilesAD()
        {
            return View();
        }
        public ActionResult UpFilespro()
        {
            return View();
        }
    }
}

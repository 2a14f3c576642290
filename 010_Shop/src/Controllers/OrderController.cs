/*
 * Runs the checkout steps for a member: login or guest sign-up, delivery address, shipping method,
 * payment method, confirmation and final order creation. One MOrder is passed from action to
 * action through TempData["model_order"]. Each step reads it, adds its own fields and stores it
 * again. Order_Ship and Order_Check send the visitor back to Order_Address when it is missing.
 * Cart contents come from the URL-encoded "cart" cookie: Order_Check parses it to total price and
 * points, and Order_End parses it again to write one order line per item. Order_Address,
 * Order_Ship, Order_Pay, Order_Check and Order_End first call CheckUserIdOrder, which reads the
 * member name from session state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using Shop.Models;
using System.Data;
using MODEL;

namespace Shop.Controllers
{
    /// <summary>
    /// 处理订单
    /// </summary>
    public class OrderController : Controller
    {
        //
        // GET: /Order/
        public ActionResult Index()
        {

                return View();
        }
        /// <summary>
        /// 订单地址
        /// </summary>
        /// <returns></returns>
        public ActionResult Order_Address()
        {
            // Prefills the order with the member's saved address. If the address form was posted,
            // the form values overwrite it and the visitor moves on to Order_Ship.
            MemberModels m = new MemberModels();
            MODEL.MOrder order = new MODEL.MOrder();
            //有登陆直接调用 否则去登录
            string username = CheckUserIdOrder();
            //表单为空则取数据库的
            DataTable dt = new DataTable();
            // Single quotes in the name are doubled so it stays inside the quoted literal of the
            // filter. With no session name the lookup is username=''.
            dt = m.GetuserInfoByFiter(" username='" + username.Replace("'", "''") + "'");
            // Needs the lookup to return at least one row; with none, Rows[0] throws.
            DataRow dr = dt.Rows[0];
            order.RecAddress = dr["address"].ToString();
            order.RecMobile = dr["mobile"].ToString();
            order.RecName = dr["name"].ToString();
            order.RecZip = dr["zipcode"].ToString();
            // This is stored before the form check, so the plain GET path also leaves the saved
            // address in TempData for the next step.
            TempData["model_order"] = order;
            //订单地址那里 点提交 存入session 
            if (HttpContext.Request["ctl00_MainPlace_txtCellphone1"] != null)
            {
                MOrderModels mult = new MOrderModels();
                // Order_End replaces this number with a newly generated one before the order is
                // written.
                order.OrderNum = mult.GetOrderNumbernew();
                order.Userid = Convert.ToInt32(m.GetUserIdByName(username));
                order.RecMobile = HttpContext.Request["ctl00_MainPlace_txtCellphone1"];
                order.RecZip = HttpContext.Request["ctl00_MainPlace_txtPostCode1"];
                // Province, city and street are joined with no separator; values A, B and C give
                // "ABC".
                order.RecAddress = HttpContext.Request["ctl00_MainPlace_cmbProvince"] + HttpContext.Request["ctl00_MainPlace_cmbCity"] + HttpContext.Request["ctl00_MainPlace_txtAddress"];
                order.RecName = HttpContext.Request["ctl00_MainPlace_txtCustomerName"];
                // Stored again after the form values are applied, so Order_Ship reads the
                // submitted address and not the saved defaults.
                TempData["model_order"] = order;
                // 地址更新会员信息
                MODEL.MMember member = new MODEL.MMember();
                member.UserName = username;
                member.Mobile = order.RecMobile;
                member.ZipCode = order.RecZip;
                member.Address = order.RecAddress;
                member.Name = order.RecName;
                // Writes the submitted address back to the member record, so the next checkout
                // prefills it.
                m.UpdateSimgUser(member);
                 return RedirectToAction("order_ship", "order");
            }
            else
            {
                // No posted address form, so the address page is shown.
                return View();
            }
        }
        /// <summary>
        /// 运送方式
        /// </summary>
        /// <returns></returns>
        public ActionResult Order_Ship()
        {
            // The returned name is not used here. The call only ensures a member session exists,
            // or starts the redirect to Order_Login.
            string username = CheckUserIdOrder();
             //表单提交的post
            if (HttpContext.Request["post"] != null)
            {
                MODEL.MOrder order = new MODEL.MOrder();
                MShipMModels ship = new MShipMModels();
                //把前面的值基取出来
                order = (MODEL.MOrder)TempData["model_order"];
                // TempData is empty when Order_Address was skipped or its value was already
                // consumed, so the address step has to be redone.
                if (order == null)
                {
                    return RedirectToAction("order_address", "order");
                }
                // The "post" field carries the chosen shipping method id. That id is then looked
                // up for the method's name and price.
                order.EmsNo = HttpContext.Request["post"];
                // The delivery time choice and the free-text memo are concatenated with no
                // separator.
                order.EmsIntro = HttpContext.Request["ctl00_MainPlace_ddl_SendTime_SendTime"] + HttpContext.Request["memo_text"];
                order.EmsInfo = ship.GetShipNameByid(order.EmsNo);
                order.EmsPrice = ship.GetShipPriceByid(order.EmsNo);
                // Stored again because reading TempData marks the value for removal when this
                // request ends.
                TempData["model_order"] = order;
                return RedirectToAction("order_pay", "order");
            }
            else
            {
                MShipMModels ship = new MShipMModels();
                // The "1=1" filter returns every shipping method for the choice list.
                DataTable tempDataTable = ship.GetShipByShip("1=1");
                ViewData["dttempdate"] = tempDataTable;
                //从订单地址那里传的值取出来
                MODEL.MOrder order = new MODEL.MOrder();
                order = (MODEL.MOrder)TempData["model_order"];
                ViewData["model_order"] = order;
                // Put in ViewData for rendering and back into TempData, so the POST to this same
                // action still finds the order.
                TempData["model_order"] = order;
                return View();
            }
        }

        /// <summary>
        /// 支付方式第二步
        /// </summary>
        /// <returns></returns>
        public ActionResult Order_Pay()
        {
            string username = CheckUserIdOrder();
            DataTable dtpay = new DataTable();
            MPayMModels pay = new MPayMModels();
            // The "1=1" filter lists every payment method. This action never reads model_order, so
            // TempData keeps it for Order_Check.
            dtpay = pay.GetPayInfoByFiter("1=1");
            ViewData["dtpay"] = dtpay;
            return View();
        }
        /// <summary>
        /// 订单确认
        /// </summary>
        /// <returns></returns>
        public ActionResult Order_Check()
        {
            string username = CheckUserIdOrder();
            //支持支付方式
            string paywapy = HttpContext.Request["payid"] == null ? "" : HttpContext.Request["payid"].ToString();
            string paytype = HttpContext.Request["linbank"] == null ? "0" : HttpContext.Request["linbank"].ToString();

            MOrder model = new MOrder();
            model = (MOrder)TempData["model_order"];
            if (model == null)
            {
                return RedirectToAction("order_address", "order");
            }
            //获取支付银行 以上是支付宝
            MPayMModels pay = new MPayMModels();
            // Convert.ToInt32 throws if linbank is not a number.
            model.Paytype = Convert.ToInt32(paytype);
            // A payid other than "web" or "bank" leaves PayInfo unchanged, while Paytype is still
            // set.
            if (paywapy == "web")
            {
                // For "web" the name comes from the payment table; an unknown id yields an empty
                // string.
                model.PayInfo = pay.GetPayNameById(paytype);
            }
            else if (paywapy == "bank")
            {
                model.PayInfo = "银行电汇";
            }

            //获取购物车信息
            string cart = string.Empty;
            // The cookie value is URL-decoded before parsing. A missing cookie gives an empty
            // string, which splits into one empty item and so no products.
            cart = HttpContext.Request.Cookies["cart"] == null ? "" : HttpContext.Request.Cookies["cart"].Value.ToString();
            cart = HttpContext.Server.UrlDecode(cart);
            // Items are comma-separated, each shaped as productId{$s$}count{$yc$}colour and size,
            // for example 12{$s$}2{$yc$}"red""XL".
            string[] plist = cart.Split(',');
            //定义一个列表盛放
            List<MModelProductListHelper> mlist = new List<MModelProductListHelper>();
            //总合
            int sumpoint = 0;
            decimal sumprice = 0;
            //检验ID是否存在于数据库
            foreach (string item in plist)
            {
                //空项跳过
                if (item.IndexOf("{$s$}") < 0)
                {
                    // Pieces without the {$s$} marker, such as empty ones, are skipped.
                    continue;
                }
                MModelProductListHelper mm = new MModelProductListHelper();
                // tempStr[0] is the product id and tempStr[1] is the rest. Any text after a second
                // {$s$} is ignored.
                string[] tempStr = item.Split(new string[] { "{$s$}" }, StringSplitOptions.None);
                string proInfo = tempStr[0];
                string productInfo = tempStr[1];
                string cima2 = string.Empty;
                string yanse2 = string.Empty;
                string tempContent = string.Empty;
                // Separates the count from the colour/size part. An item without {$yc$} has no
                // tempStr[1], and the next line throws.
                tempStr = productInfo.Split(new string[] { "{$yc$}" }, StringSplitOptions.None);
                string buyNum = tempStr[0];
                //取颜码
                tempContent = tempStr[1].Replace(" ", "");
                // The separator is two consecutive double quotes. After spaces are removed,
                // "red""XL" splits into "red and XL", and stripping the remaining quotes gives red
                // and XL.
                tempStr = tempContent.Split(new string[] { @""""""}, StringSplitOptions.None);
                yanse2 = tempStr[0].Replace("\"", "");
                cima2 = tempStr[1].Replace("\"", "");
                ProductModels pro = new ProductModels();
                MODEL.MProduct pp = new MODEL.MProduct();
                mm.Priductid = Convert.ToInt32(proInfo);
                // A non-numeric id or count makes Convert.ToInt32 throw. A count of zero or less
                // drops the item, but only after the parsing above.
                mm.CountBuy = Convert.ToInt32(buyNum);
                if (mm.CountBuy < 1)
                {
                    continue;
                }
                mm.Cima = cima2;
                mm.Yanse = yanse2;
                // Each item costs one product lookup, and that product's price and points drive
                // the totals.
                pp = pro.GetProductById(mm.Priductid.ToString());
                mm.Model_product = pp;
                //计算总合 积分
                sumpoint += Convert.ToInt32(pp.Point) * Convert.ToInt32(mm.CountBuy);
                // Price adds the same way: unit price 19.90 with count 2 adds 39.80 to the order
                // total.
                sumprice += pp.Price * mm.CountBuy;
                mlist.Add(mm);
            }
            //价格计算
            model.Price = sumprice;
            model.Point = sumpoint;
            ViewData["plistorder"] = mlist;
            ViewData["plist"] = plist;
            // Saved again for Order_End, which creates the order from it. The raw item strings
            // also go to the view.
            TempData["model_order"] = model;
            return View();
        }
        /// <summary>
        /// Builds the lines of one order as table-row HTML for the view. Rows are produced only for
        /// the member who owns the order.
        /// </summary>
        public ActionResult Order_Views() {
            string orderid = HttpContext.Request["id"] == null ? "" : HttpContext.Request["id"].ToString(); 
            string html = string.Empty;
            MOrderModels m = new MOrderModels();
            ProductModels pm = new ProductModels();
            StringBuilder sb = new StringBuilder();
            //总订单
            MOrder mio = new MOrder();
            mio = m.GetorderById(orderid);
            string username = HttpContext.Session["MemberName"] == null ? string.Empty : HttpContext.Session["MemberName"].ToString();
            DataTable dtarticle = new DataTable();
            // Lines load only when a session name exists and that member's id equals the order's
            // Userid. Otherwise dtarticle stays empty and the view receives an empty string.
            if (username != string.Empty && mio.Userid.ToString() == new MemberModels().GetUserIdByName(username))
            {
                dtarticle = m.GetOrderMoreById(orderid);
            }
            //显示单项
            foreach (DataRow dr in dtarticle.Rows)
            {
                MProduct p = new MProduct();
                // Each line reads its product again, so the price shown is the product's current
                // price and not a price stored with the line.
                p = pm.GetProductById(dr["productid"].ToString());
                sb.Append("<tr bgcolor='#FFFFFF' height='30'><td align='center' valign='middle'>");
                sb.Append("<a href='/index/views?productid=");
                sb.Append(p.Id);
                sb.Append("'>");
                // Name, colour and size are HTML-encoded; product id, price and count are appended
                // as they are.
                sb.Append(HttpUtility.HtmlEncode(p.ProductName));
                sb.Append("</a></td><td>");
                //取出颜码
                string[] tempstr = dr["ProductMoreInfo"].ToString().Split(new string[] { "{$yc$}" }, StringSplitOptions.None);
                sb.Append(HttpUtility.HtmlEncode(tempstr[0]));
                sb.Append("</td><td>");
                sb.Append(HttpUtility.HtmlEncode(tempstr[1]));
                sb.Append("</td><td>");
                sb.Append(p.Price);
                sb.Append("</td><td>");
                sb.Append(dr["count"].ToString());
                sb.Append("</td></tr>");
            }
            html = sb.ToString();
            //取出订单列表传到页面
            TempData["member_order_view_Listall_html"] = html;
            return View();
        }

        /// <summary>
        /// 订单结束
        /// </summary>
        /// <returns></returns>
        public ActionResult Order_End()
        {
            // Turns the confirmed order in TempData into database rows: one order header, then one
            // line per cart item.
            string username = CheckUserIdOrder();

            MOrder model = new MOrder();
            MemberModels m = new MemberModels();
            model = (MOrder)TempData["model_order"];

            // A TempData value read earlier in a request stays readable for the rest of it, so
            // this test matches model != null. When it is null nothing is written, but the cart
            // cookie is still expired after this block.
            if (TempData["model_order"] != null)
            {
                //session赋值到订单对象  ok
                model.Userid = Convert.ToInt32(m.GetUserIdByName(username));
                //ordrnum
                username = System.DateTime.Now.ToString("yyyyMMddhhmmss");
                Random rmstr = new Random();
                username = username + rmstr.Next(100000).ToString();
                // The order number is the 14-character timestamp (hh is the 12-hour clock), then
                // Next(100000) with 1 to 5 digits, then a 6-digit number from 100000 to 999998.
                model.OrderNum = username + rmstr.Next(100000, 999999).ToString();

                //正式生成订单

                MOrderModels o = new MOrderModels();
                model.OrderTime = System.DateTime.Now;
                // Writes the order header. Its generated id is found next by searching on the
                // order number.
                o.CreateOrder(model);

                //生成订单项目
                DataTable dtorder = new DataTable();
                dtorder = o.GetOrderByFiter("ordernum='" + model.OrderNum.ToString() + "' ");
                // Takes the first row with that order number; if none is found, Rows[0] throws.
                string orderid = dtorder.Rows[0]["id"].ToString();
                //获取购物车信息
                string cart = string.Empty;
                cart = HttpContext.Request.Cookies["cart"] == null ? "" : HttpContext.Request.Cookies["cart"].Value.ToString();
                cart = HttpContext.Server.UrlDecode(cart);
                string[] plist = cart.Split(',');
                //检验ID是否存在于数据库
                //生成订单类
                for (int i = 0; i < plist.Length; i++)
                {
                    string iteminchar = plist[i].ToString();
                    //如果有值
                    if (iteminchar.IndexOf("{$s$}") >= 0)
                    {
                        //取出产品属性
                        string[] tempStr = iteminchar.Split(new string[] { "{$s$}" }, StringSplitOptions.None);
                        string proInfo = tempStr[0];
                        string productInfo = tempStr[1];
                        string yanse2 = string.Empty;
                        string cima2 = string.Empty;
                        string tempContent = string.Empty;
                        tempStr = productInfo.Split(new string[] { "{$yc$}" }, StringSplitOptions.None);
                        string buyNum = tempStr[0];
                        // Unlike Order_Check, the count is tested before colour and size are
                        // parsed. An item with a count below 1 is skipped even if it has no colour
                        // part.
                        if (Convert.ToInt32(buyNum) < 1)
                        {
                            continue;
                        }
                        //取颜码
                        tempContent = tempStr[1].Replace(" ", "");
                        tempStr = tempContent.Split(new string[] { @"""""" }, StringSplitOptions.None);
                        yanse2 = tempStr[0].Replace("\"", "");
                        cima2 = tempStr[1].Replace("\"", "");
                        // Stored as colour{$yc$}size, the form that Order_Views splits apart
                        // again.
                        string memo = yanse2 + "{$yc$}" + cima2;

                        //生成订单项目
                        MorderMore mM = new MorderMore();
                        mM.OrderId = Convert.ToInt32(orderid);
                        mM.Productid = Convert.ToInt32(proInfo);
                        mM.OrderTiem = System.DateTime.Now;
                        // Session id, content and intro get the fixed text "j", with price 0 and
                        // point 1. Only order id, product id, time, count and ProductMoreInfo come
                        // from the order and the cart.
                        mM.SessionId = "j";
                        mM.Content = "j";
                        mM.Intro = "j";
                        mM.Price = Convert.ToDecimal("0.0");
                        mM.Point = 1;
                        mM.Count = Convert.ToInt32(buyNum);
                        mM.ProductMoreInfo = memo;
                        o.CreateOrderMore(mM);
                    }
                }
            }
            //清空购物车
            HttpContext.Response.Cookies["cart"].Expires = DateTime.Now;
         return View();
        }


        /// <summary>
        /// 订单登陆
        /// </summary>
        /// <returns></returns>
        public ActionResult Order_Login()
        {
            //获取购物车信息
            string cart = string.Empty;
            // Entry to checkout. An empty cart sends the visitor to the home page; otherwise
            // login_type chooses between member login and guest registration.
            cart = HttpContext.Request.Cookies["cart"] == null ? string.Empty : HttpContext.Request.Cookies["cart"].Value;
            cart = HttpContext.Server.UrlDecode(cart);
            //无返回购物车页

            if (string.IsNullOrEmpty(cart))
            {
                return RedirectToAction("index","index");
            }
            else
            {
            string username = string.Empty;
            string pwd = string.Empty;
            string tag = string.Empty;
            // A non-empty login_type means a login attempt. Without it, the action shows the form
            // or handles the guest address form.
            string requestTag = (HttpContext.Request["login_type"] == null ? string.Empty : HttpContext.Request["login_type"].ToString());
            MMember m = new MMember();
            //购物车登陆

                if (!string.IsNullOrEmpty(requestTag))
                {
                    //标志
                    if ((HttpContext.Request["email"] != null))
                    {
                        // The email field is used as the user name.
                        m.UserName = (HttpContext.Request["email"] == null ? "" : HttpContext.Request["email"].ToString());
                        m.UserPwd = (HttpContext.Request["pwd"] == null ? "" : HttpContext.Request["pwd"].ToString());
                        MemberModels mm = new MemberModels();
                        // On success, both a cookie and the session get the member name.
                        // CheckUserIdOrder later reads only the session.
                        if (mm.CheckUser(m))
                        {
                            //储存Cookies
                            HttpContext.Response.Cookies["MemberName"].Value = m.UserName;
                            HttpContext.Session["MemberName"] = m.UserName;
                          return   RedirectToAction("order_address","order");

                        }
                        else
                        {
                            //密码错误提示信息
                            TempData["show_message"] = "用户名或密码错误，系统5秒钟后会自动返回登陆页面。";
                            TempData["msg_script"] = " location.href='/Member/Member_Login'; ";
                            TempData["msg_back"] = "location.href='/Member/Member_Login'; ";
                        // A failed login goes through the shared ShowMessage page, whose scripts
                        // return to the member login page.
                        return    RedirectToAction("ShowMessage", "Index");
                        }
                    }
                    else
                    {
                        // login_type without an email field just redisplays the form.
                        return View();
                    }


                }
                //get显示表单
                else
                {
                    Random rc = new Random();
                    // Next's upper bound is exclusive, so the code ranges from 1000 to 9998.
                    string yzrm = rc.Next(1000, 9999).ToString();
                    //验证码 错误返回时还在
                    TempData["order_Login_r_code"] = yzrm;
                    MOrder model = new MOrder();
                    //成功注册
                    if (HttpContext.Request["ctl00_MainPlace_txtCustomerName"] != null)
                    {
                        username = System.DateTime.Now.ToString("yyyyMMddhhmmss");
                        //注册会员  根据登陆名设计规律
                        Random rmstr = new Random();
                        // The guest account name is the timestamp plus 0 to 99999, the same
                        // pattern Order_End uses for order numbers.
                        username = username + rmstr.Next(100000).ToString();
                        // The password is a random GUID in the 32-hex-digit "N" format.
                        pwd = Guid.NewGuid().ToString("N");
                        MODEL.MMember mbmodel = new MODEL.MMember();
                        mbmodel.UserName = username;
                        mbmodel.UserPwd = pwd;
                        Shop.Models.MemberModels member = new MemberModels();
                        HttpContext.Response.Cookies["MemberName"].Value = mbmodel.UserName;
                        HttpContext.Session["MemberName"] = mbmodel.UserName;
                        // The member row has to exist before GetUserIdByName below can find its
                        // id.
                        member.CreateMemberTemp(mbmodel);

                        //订单列表 获取会员ID
                        MemberModels m1 = new MemberModels();
                        // The order number comes next as the guest name plus six random digits;
                        // Order_End replaces it later.
                        model.Userid = Convert.ToInt32(m1.GetUserIdByName(mbmodel.UserName));
                        //订单编号 账号+随机数
                        model.OrderNum = mbmodel.UserName + rc.Next(100000, 999999).ToString();
                        model.RecMobile = HttpContext.Request["ctl00_MainPlace_txtCellphone1"];
                        model.RecZip = HttpContext.Request["ctl00_MainPlace_txtPostCode1"];
                        // Address fields are joined exactly as in Order_Address.
                        model.RecAddress = HttpContext.Request["ctl00_MainPlace_cmbProvince"] + HttpContext.Request["ctl00_MainPlace_cmbCity"] + HttpContext.Request["ctl00_MainPlace_txtAddress"];
                        model.RecName = HttpContext.Request["ctl00_MainPlace_txtCustomerName"];
                        // Guests skip Order_Address: the recipient data collected here goes
                        // straight to Order_Ship through TempData.
                        TempData["model_order"] = model;
                        // 地址更新会员信息
                        MODEL.MMember member2 = new MODEL.MMember();
                        member2.UserName = username;
                        member2.Mobile = model.RecMobile;
                        member2.ZipCode = model.RecZip;
                        member2.Address = model.RecAddress;
                        member2.Name = model.RecName;
                        // member2 uses username, which still equals mbmodel.UserName, so the new
                        // guest record receives the address.
                        m1.UpdateSimgUser(member2);

                        return RedirectToAction("order_ship", "order");
                    }
                    else
                        return View();
                }
            }

        }




        /// <summary>
        /// 订单验证是否已登陆
        /// </summary>
        /// <returns></returns>
        public string CheckUserIdOrder()
        {
            //购物车
            string name = string.Empty;
            // Returns the session member name. Without one it starts a redirect to Order_Login,
            // and the name variable keeps its empty value.
            if (HttpContext.Session["MemberName"] == null)
            {
                HttpContext.Response.Redirect(@"/order/Order_Login");
            }
            else
            {
                name = HttpContext.Session["MemberName"].ToString();
            }
            return name;
        }

    }
}

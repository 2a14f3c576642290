/*
 * Handles member accounts: registration guarded by a 4-digit page code, mobile verification by a
 * 6-digit SMS code, login and logout, and the profile, password, order, favourite and feedback
 * pages. Login state is the session value "MemberName", and the "MemberName" cookie is also
 * written. CheckUserId reads the session and redirects to the login page when no name is set. The
 * member pages then look the user's row up by that name through MemberModels. Data reaches the
 * views through TempData and ViewData, partly as prebuilt HTML table rows. Mobile verification
 * spans two requests that share the code through the session key "sms_code".
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Shop.Models;
using BLL;
using System.Data;
using MODEL;
using System.Text;

namespace Shop.Controllers
{
    public class MemberController : Controller
    {
        //
        // GET: /Member/

        public ActionResult Index()
        {
            return View();
        }
        /// <summary>
        /// 会员注册表单
        /// </summary>
        /// <returns></returns>
        public ActionResult Reg_Member()
        {
            MODEL.MMember Model_Member = new MODEL.MMember();
            // Random.Next(1000, 9999) excludes the upper bound, so codes range from 1000 to 9998.
            Random ranmdom = new Random();                  // 产生随机验证码数字

            String r_code = ranmdom.Next(1000, 9999).ToString();

            TempData["regmember_r_code"] = r_code;
            // The code issued on the previous request is read before the session is overwritten,
            // and the posted r_code is compared with that one. The code generated in this request
            // has only just been handed to the view, so the user cannot have seen it yet.
            string issued_r_code = HttpContext.Session["regmember_r_code"] as string;
            HttpContext.Session["regmember_r_code"] = r_code;
            // Registration runs only when an email is posted, a code was issued earlier in this
            // session and the posted code matches it exactly. Otherwise the form is shown again
            // with the new code.
            if (HttpContext.Request.Form["email"] != null && issued_r_code != null && HttpContext.Request.Form["r_code"] == issued_r_code)
            {
                #region
                Model_Member.Email = HttpContext.Request.Form["email"] == null ? "" : HttpContext.Request.Form["email"].ToString();
                Model_Member.UserPwd = HttpContext.Request.Form["pwd"] == null ? "" : HttpContext.Request.Form["pwd"].ToString();
                MemberModels Model_MemberModels = new MemberModels();
                // CreateMemberS may fill UserName; when it leaves it empty, the email becomes the
                // login name.
                Model_MemberModels.CreateMemberS(Model_Member);
                if (String.IsNullOrEmpty(Model_Member.UserName))
                {
                    Model_Member.UserName = Model_Member.Email;
                }

                //写入cookie
                HttpContext.Response.Cookies["MemberName"].Value = Model_Member.UserName;
                // Setting the session name logs the new member in, which the CheckUserId call in
                // Reg_Mobile relies on after the redirect.
                HttpContext.Session["MemberName"] = Model_Member.UserName;

                //操作结束
                return RedirectToAction("reg_mobile", "member");
                #endregion

            }
            return View();

        }

        //会员页面
        public ActionResult Member()
        {

            return View();
        }
        //登陆 注销 作用的Javascript

        public ActionResult LoginOrLoginoutmcjs()
        {
            return View();
        }
        //手机认证
        public ActionResult Reg_Mobile()
        {
            // Without a session name CheckUserId issues a redirect to login and returns an empty
            // string.
            String Username = CheckUserId();
            MemberModels bll_user = new MemberModels();
            MODEL.MOrder Model_Order = new MODEL.MOrder();
            DataTable dt = new DataTable();
            // Single quotes in the name are doubled before it is placed in the filter text.
            // Rows[0] throws if no row matches.
            dt = bll_user.GetuserInfoByFiter(" username='" + Username.Replace("'", "''") + "'");
            DataRow dr = dt.Rows[0];
            Model_Order.RecAddress = dr["address"].ToString();    //地址信息
            Model_Order.RecMobile = dr["mobile"].ToString();    //手机号
            Model_Order.RecName = dr["name"].ToString();        //姓名
            Model_Order.RecZip = dr["zipcode"].ToString();               //邮政
            // The stored address, mobile, name and zip go to the view in an order model so it can
            // prefill the form.
            TempData["regmobilemodel_order"] = Model_Order;     //传到前台

            Random ranmdom = new Random();                   // 产生随机验证码数字

            String r_code = ranmdom.Next(1000, 9999).ToString();
            String sms_r_code = String.Empty;
            MODEL.MMember Model_Member = new MODEL.MMember();

            // Request looks in the query string, form, cookies and server variables, so sep and
            // mobile may come from a link or a post.
            String sep = HttpContext.Request["sep"] == null ? string.Empty : HttpContext.Request["sep"].ToString();          //步骤
            string mobile = HttpContext.Request["mobile"] == null ? string.Empty : HttpContext.Request["mobile"].ToString();

            #region
            string num = HttpContext.Request["num"] == null ? string.Empty : HttpContext.Request["num"].ToString();
            // A submitted SMS code is checked against the one kept in session. A match redirects
            // to the completion page. A mismatch writes an alert script and a meta refresh back to
            // step 2, with the mobile number url-encoded.
            if (!string.IsNullOrEmpty(num))
            {
                // Convert.ToString of a missing session value gives an empty string, which never
                // equals num here because num is non-empty.
                if (num == Convert.ToString(HttpContext.Session["sms_code"]))
                {
                    HttpContext.Response.Redirect("/member/reg_mobileok");
                }
                else
                {
                    HttpContext.Response.Write("<script language='javascript'>");
                    HttpContext.Response.Write("alert('验证码错误,请确认。');");
                    HttpContext.Response.Write("</script>");
                    HttpContext.Response.Write("<meta http-equiv=refresh content='0;URL=/member/reg_mobile?sep=2&mobile=" + HttpUtility.UrlEncode(mobile) + "'>");
                }

            }
            String str_script_int = string.Empty;
            StringBuilder sb = new StringBuilder();

            //当第二步时
            if (sep == "2")
            {
                // On step 2 the view gets a script that hides the step 1 area and shows step 2; on
                // other steps str_script_int stays empty.
                sb.Append("document.getElementById('newCustomerdiv').style.display = 'none';");
                sb.Append("document.getElementById('step1').style.display = 'None';");
                sb.Append("document.getElementById('step2').style.display = 'block';");
                sb.Append("document.title = '手机认证，填写手机验证码 – 示例商城';");
                Model_Member.Mobile = mobile;
                str_script_int = sb.ToString();
            }
            TempData["str_script_int"] = str_script_int;


            #endregion

            //如果点击确认后
            if (HttpContext.Request["ctl00_MainPlace_txtCellphone1"] != null)
            {
                //得到数据库中的信息
                byte[] rnd = new byte[4];
                // When the phone form is posted, a 6-digit code is built from 4 random bytes.
                // 100000 plus the value modulo 899999 lies in 100000..999998; e.g. a value of
                // 900000 gives 900000 % 899999 = 1, so the code is 100001.
                using (System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
                {
                    rng.GetBytes(rnd);
                }
                sms_r_code = (100000 + BitConverter.ToUInt32(rnd, 0) % 899999).ToString();
                // The code is kept in session so the later request carrying num can be compared
                // against it.
                HttpContext.Session["sms_code"] = sms_r_code;

                Model_Member.UserName = Username;
                // The member Id is looked up by name; Convert.ToInt32 throws if the lookup does
                // not return numeric text.
                Model_Member.Id = Convert.ToInt32(bll_user.GetUserIdByName(Username));
                Model_Member.Mobile = HttpContext.Request["ctl00_MainPlace_txtCellphone1"];

                Model_Member.ZipCode = HttpContext.Request["ctl00_MainPlace_txtPostCode1"];
                // Province, city and street fields are concatenated without separators into one
                // address string.
                Model_Member.Address = HttpContext.Request["ctl00_MainPlace_cmbProvince"]
                    + HttpContext.Request["ctl00_MainPlace_cmbCity"]
                    + HttpContext.Request["ctl00_MainPlace_txtAddress"];
                Model_Member.Name = HttpContext.Request["ctl00_MainPlace_txtCustomerName"];

                bll_user.UpdateSimgUser(Model_Member);

                // The SMS text is url-encoded before it is handed to SendMsg.
                string msg = "您的短信验证码是：" + Convert.ToString(sms_r_code) + ",示例科技技术支持。";
                msg = HttpContext.Server.UrlEncode(msg);        //转换为URL字符串
                string passport = string.Empty, password = string.Empty, corpID = string.Empty;
                string sendmsg = string.Empty;
                string backMsg = string.Empty;

                // The SMS account values are filled through ref parameters, and the text SendMsg
                // returns in backMsg is passed on to SetSmsPass.
                bll_user.GetSmsPassInfo(ref passport, ref corpID, ref password);
                bll_user.SendMsg(passport, password, corpID, Model_Member.Mobile, msg, ref backMsg);
                bll_user.SetSmsPass(backMsg);

                // Redirects to step 2 carrying the mobile number, so the page opens on the code
                // entry area.
                HttpContext.Response.Redirect("reg_mobile?sep=2&mobile=" + HttpContext.Server.UrlEncode(Model_Member.Mobile));   //提交到下一步验证码
            }

            // Model_Member.Mobile is set only on step 2 or after the phone post; otherwise it is
            // null here.
            TempData["regmobile_mobile"] = Model_Member.Mobile;
            TempData["regmobile_r_code"] = r_code;
            TempData["smscode"] = HttpContext.Session["sms_code"] == null ? string.Empty : HttpContext.Session["sms_code"].ToString();       //调试下一步用



            return View();
        }
        /// <summary>
        /// 手机认证完成 用户可以点悠页面
        /// </summary>
        /// <returns></returns>
        public ActionResult Reg_MobileOk()
        {
            return View();
        }
        /// <summary>
        /// 用户中心
        /// </summary>
        /// <returns></returns>
        public ActionResult Member_Center()
        {
            String UserName = CheckUserId();
            MODEL.MMember Model_Member = new MODEL.MMember();
            MemberModels bll_user = new MemberModels();
            DataTable dt = new DataTable();

            Shop.Models.MAdModels adm = new MAdModels();
            MODEL.MAD admodel = new MAD();
            // Loads the ad record with id "23" for the member centre view.
            admodel = adm.GetAdById("23");
            TempData["member_center_mad"] = admodel;

            dt = bll_user.GetuserInfoByFiter("  Username='" + UserName.Replace("'", "''") + "' ");
            
         
            // Rows[0] requires the session name to match a user row. DataTable looks column names
            // up case-insensitively, so "Name" and "name" below reach the same column.
            Model_Member.Id = Convert.ToInt32(dt.Rows[0]["id"].ToString());
            Model_Member.UserName = Convert.IsDBNull(dt.Rows[0]["username"]) ? "" : dt.Rows[0]["username"].ToString();
            // Null database values fall back to empty strings, zero points and sex 1.
            Model_Member.Point = Convert.IsDBNull(dt.Rows[0]["point"]) ? 0 : Convert.ToInt32(dt.Rows[0]["point"].ToString());
            Model_Member.Name = Convert.IsDBNull(dt.Rows[0]["Name"]) ? "" : dt.Rows[0]["name"].ToString();
            Model_Member.Qq = Convert.IsDBNull(dt.Rows[0]["qq"]) ? "" : dt.Rows[0]["qq"].ToString();
            Model_Member.Email = Convert.IsDBNull(dt.Rows[0]["email"]) ? "" : dt.Rows[0]["email"].ToString();
            Model_Member.Phone = Convert.IsDBNull(dt.Rows[0]["phone"]) ? "" : dt.Rows[0]["phone"].ToString();
            Model_Member.Mobile = Convert.IsDBNull(dt.Rows[0]["mobile"]) ? "" : dt.Rows[0]["mobile"].ToString();
            Model_Member.Sex = Convert.IsDBNull(dt.Rows[0]["sex"]) ? 1 : Convert.ToInt32(dt.Rows[0]["sex"].ToString()); ;
            Model_Member.Address = Convert.IsDBNull(dt.Rows[0]["address"]) ? "" : dt.Rows[0]["address"].ToString();
            Model_Member.ZipCode = Convert.IsDBNull(dt.Rows[0]["zipcode"]) ? "" : dt.Rows[0]["zipcode"].ToString();
            ViewData["Member_Center_ModelMember"] = Model_Member;

            return View();
        }
        /// <summary>
        /// 会员的订单列表
        /// </summary>
        /// <returns></returns>
        public ActionResult Member_Order()
        {
            String UserName = CheckUserId();
            // 连接类
            MemberModels bll_user = new MemberModels();
            MOrderModels bll_order = new MOrderModels();
            // The user id comes from the first row matched by name and is inserted into the order
            // filter as it stands.
            String Userid = bll_user.GetuserInfoByFiter(" 1=1 and username='" + UserName.Replace("'", "''") + "' ").Rows[0]["id"].ToString();
            //取得一个用户的定单列表
            DataTable dt = bll_order.AllOrderByFiter("1=1 and userid=" + Userid + " ");
            String html_int = string.Empty;
            StringBuilder Sb_Html = new StringBuilder();
            // With no orders a single placeholder row spanning five columns is rendered.
            if (dt.Rows.Count == 0)
            {
                #region
                Sb_Html.Append("<tr bgcolor='#FFFFFF' height='30'><td align='center' valign='middle'colspan='5' >暂无定单信息</td></tr>");
                #endregion
            }
            else
            {
                // Each order becomes one row: its order number links to /order/order_views by id,
                // and its order time fills a cell spanning four columns.
                foreach (DataRow dr in dt.Rows)
                {
                    Sb_Html.Append("<tr bgcolor='#FFFFFF' height='30'><td align='center' valign='middle'>");
                    Sb_Html.Append("<a href='/order/order_views?id=");
                    Sb_Html.Append(dr["id"].ToString());
                    Sb_Html.Append("'>");
                    Sb_Html.Append(dr["ordernum"].ToString());
                    Sb_Html.Append("</a></td>");
                    Sb_Html.Append("<td colspan='4' align='center' valign='middle' >");
                    Sb_Html.Append(dr["ordertime"].ToString());
                    Sb_Html.Append("</td></tr>");

                }
            }
            html_int = Sb_Html.ToString();
            // The rows are passed as raw HTML in TempData for the view to place inside its table.
            TempData["member_order_Listall_html"] = html_int;
            return View();
        }
        public ActionResult Member_Order_View()
        {
            return View();
        }
        /// <summary>
        /// 密码修改
        /// </summary>
        /// <returns></returns>
        public ActionResult Member_Pwd()
        {
            String Username = CheckUserId();
            MODEL.MMember Model_Member = new MODEL.MMember();
            MemberModels bll_user = new MemberModels();

            DataTable dt = new DataTable();

            dt = bll_user.GetuserInfoByFiter("  Username='" + Username.Replace("'", "''") + "' ");
            Model_Member.UserName = dt.Rows[0]["username"].ToString();
            Model_Member.Id = Convert.ToInt32(dt.Rows[0]["id"].ToString());
            
            
            // Null question and answer become empty strings, which the posted old values are
            // compared with below.
            Model_Member.UserPwdQuestion = Convert.IsDBNull(dt.Rows[0]["UserPwdQuestion"]) ? "" : dt.Rows[0]["UserPwdQuestion"].ToString();
            Model_Member.UserPwdPwd = Convert.IsDBNull(dt.Rows[0]["UserPwdPwd"]) ? "" : dt.Rows[0]["UserPwdPwd"].ToString();
            // The view receives this same object, so after an update it displays the new question
            // and answer assigned below.
            ViewData["Member_pwd_ModelMember"] = Model_Member;

            String txtUserQuestion = HttpContext.Request["UserQuestion2"] == null ? "" : HttpContext.Request["UserQuestion2"].ToString();
            String txtUserPwdAnswer = HttpContext.Request["UserAnswer22"] == null ? "" : HttpContext.Request["UserAnswer22"].ToString();
            String UserQuestion = HttpContext.Request["UserQuestion12"] == null ? "" : HttpContext.Request["UserQuestion12"].ToString();
            String UserAnswer = HttpContext.Request["UserAnswer12"] == null ? "" : HttpContext.Request["UserAnswer12"].ToString();

            // An update is attempted only when a new answer is posted, and then only if the old
            // question and answer equal the stored ones exactly, case included.
            if (UserAnswer != "")
            {
                if (txtUserQuestion == Model_Member.UserPwdQuestion && txtUserPwdAnswer == Model_Member.UserPwdPwd)
                {
                    Model_Member.UserPwdQuestion = UserQuestion;
                    Model_Member.UserPwdPwd = UserAnswer;

                    bll_user.ChangePwdAnswer(Model_Member);
                    // TempData carries "yes" or "no" to the view; when nothing is posted no result
                    // is set.
                    TempData["member_pwd_result"] = "yes";
                }
                else
                {
                    TempData["member_pwd_result"] = "no";
                }
            }
            return View();
        }
        /// <summary>
        /// 个人信息修改
        /// </summary>
        /// <returns></returns>
        public ActionResult Member_Info()
        {
            String Username = CheckUserId();
            MODEL.MMember Model_Member = new MODEL.MMember();
            MemberModels bll_user = new MemberModels();
            DataTable dt = new DataTable();
            dt = bll_user.GetuserInfoByFiter("  Username='" + Username.Replace("'", "''") + "' ");
            Model_Member.Id = Convert.ToInt32(dt.Rows[0]["id"].ToString());
            Model_Member.UserName = Convert.IsDBNull(dt.Rows[0]["username"]) ? "" : dt.Rows[0]["username"].ToString();
            Model_Member.Point = Convert.IsDBNull(dt.Rows[0]["point"]) ? 0 : Convert.ToInt32(dt.Rows[0]["point"].ToString());
            Model_Member.Name = Convert.IsDBNull(dt.Rows[0]["Name"]) ? "" : dt.Rows[0]["name"].ToString();
            Model_Member.Qq = Convert.IsDBNull(dt.Rows[0]["qq"]) ? "" : dt.Rows[0]["qq"].ToString();
            Model_Member.Email = Convert.IsDBNull(dt.Rows[0]["email"]) ? "" : dt.Rows[0]["email"].ToString();
            Model_Member.Phone = Convert.IsDBNull(dt.Rows[0]["phone"]) ? "" : dt.Rows[0]["phone"].ToString();
            Model_Member.Mobile = Convert.IsDBNull(dt.Rows[0]["mobile"]) ? "" : dt.Rows[0]["mobile"].ToString();
            Model_Member.Sex = Convert.IsDBNull(dt.Rows[0]["sex"]) ? 1 : Convert.ToInt32(dt.Rows[0]["sex"].ToString()); ;
            Model_Member.Address = Convert.IsDBNull(dt.Rows[0]["address"]) ? "" : dt.Rows[0]["address"].ToString();
            Model_Member.ZipCode = Convert.IsDBNull(dt.Rows[0]["zipcode"]) ? "" : dt.Rows[0]["zipcode"].ToString();
            Model_Member.Msn = Convert.IsDBNull(dt.Rows[0]["msn"]) ? "" : dt.Rows[0]["msn"].ToString();

            // As in Member_Pwd, ViewData holds the same object that the posted values overwrite
            // below, so after a save the view shows the submitted values.
            ViewData["Member_Info_ModelMember"] = Model_Member;

            // A posted id other than "0" only marks a submission. The model keeps the Id read from
            // the database for the session's user, and that is what is passed to UpdateCenterUser.
            String id = HttpContext.Request["id"] == null ? "0" : HttpContext.Request["id"].ToString();
            String name = HttpContext.Request["name"] == null ? "" : HttpContext.Request["name"].ToString();
            String qq = HttpContext.Request["qq"] == null ? "" : HttpContext.Request["qq"].ToString();
            String email = HttpContext.Request["email"] == null ? "" : HttpContext.Request["email"].ToString();
            String phone = HttpContext.Request["phone"] == null ? "" : HttpContext.Request["phone"].ToString();
            String mobile = HttpContext.Request["mobile"] == null ? "" : HttpContext.Request["mobile"].ToString();
            // sex defaults to "0" and is later converted with Convert.ToInt32, which throws on
            // non-numeric text.
            String sex = HttpContext.Request["sex"] == null ? "0" : HttpContext.Request["sex"].ToString();
            String Address = HttpContext.Request["Address"] == null ? "" : HttpContext.Request["address"].ToString();
            String ZipCode = HttpContext.Request["ZipCode"] == null ? "" : HttpContext.Request["ZipCode"].ToString();
            String msn = HttpContext.Request["msn"] == null ? "" : HttpContext.Request["msn"].ToString();

            if (id != "0")
            {
                Model_Member.Name = name;
                Model_Member.Qq = qq;
                Model_Member.Email = email;
                Model_Member.Phone = phone;
                Model_Member.Mobile = mobile;
                Model_Member.Sex = Convert.ToInt32(sex);
                Model_Member.Address = Address;
                Model_Member.ZipCode = ZipCode;
                Model_Member.Msn = msn;

                //修改个人中心信息
                bll_user.UpdateCenterUser(Model_Member);
            }
            return View();
        }
        /// <summary>
        /// 会员我的收藏
        /// </summary>
        /// <returns></returns>
        public ActionResult Member_Fav()
        {
            Shop.Models.MemberModels md = new MemberModels();
            // The user id is the first row's id for the session name; CheckUserId runs inside this
            // expression.
            string userid = md.GetuserInfoByFiter(" 1=1 and username='" + CheckUserId().Replace("'", "''") + "' ").Rows[0]["id"].ToString();
            MCartModels mc = new MCartModels();
            string pid = HttpContext.Request["id"] == null ? string.Empty : HttpContext.Request["id"].ToString();
            string edit = HttpContext.Request["edit"] == null ? string.Empty : HttpContext.Request["edit"].ToString();
            // SetFav is called when an id is given or edit is "ok", so edit=ok without an id
            // passes an empty pid.
            if (!string.IsNullOrEmpty(pid) || edit == "ok")
            {
                md.SetFav(userid, pid);
            }
            // GetMyFav returns the favourite product ids as comma-separated text.
            string listfavpidstr = mc.GetMyFav(userid);
            string mcfavHtml = string.Empty;
            StringBuilder sb = new StringBuilder();

            StringBuilder favIds = new StringBuilder();
            if (!string.IsNullOrEmpty(listfavpidstr))
            {
                // Only parts that parse as integers are kept, each prefixed with a comma; e.g. "5,
                // x,7" gives ",5,7".
                foreach (string part in listfavpidstr.Split(','))
                {
                    int favId;
                    if (int.TryParse(part.Trim(), out favId))
                    {
                        favIds.Append(",");
                        favIds.Append(favId);
                    }
                }
            }

            if (!string.IsNullOrEmpty(listfavpidstr))
            {
                ProductModels pm = new ProductModels();
                DataTable dt = new DataTable();
                // The leading 0 keeps the list well formed: the example above becomes id in
                // (0,5,7), and text with no valid ids becomes id in (0).
                dt = pm.GetProductByFiter("0", " id in (0" + favIds.ToString() + ") ");
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    sb.Append("<tr bgcolor='#FFFFFF'><td height='30' align='center' valign='middle'> <input name='Id' type='CheckBox' value='");
                    sb.Append(dr["id"].ToString());
                    // Every listed favourite is rendered with its checkbox already checked.
                    sb.Append("' checked></td>");
                    sb.Append("<td height='30' align='center' valign='middle'><font color='B0266D'><A href='/index/views?ProductId=");
                    sb.Append(dr["id"].ToString());
                    sb.Append(" ' target=_blank>");
                    sb.Append(dr["productname"].ToString());
                    sb.Append("</a></font></td><td align='center' class='shich_cont'>");
                    // The first price column shows the price times 1.3, e.g. 100 becomes 130.0;
                    // the second column shows the stored price.
                    sb.Append((Convert.ToDecimal(dr["price"].ToString()) * Convert.ToDecimal("1.3")).ToString());
                    sb.Append("</td>");
                    sb.Append("<td align='center'><font color='#FF0000'><SPAN class=hy_cont><font color=#FF3300>");
                    sb.Append(dr["price"].ToString());
                    sb.Append("</font></SPAN></font></td></tr>");
                }
            }
            else
            {
                // The placeholder row appears only when GetMyFav returns null or empty text.
                sb.Append("<tr bgcolor='#FFFFFF'><td colspan='6' height='30' align='center' valign='middle'>暂无内容</td></tr> ");
            }
            mcfavHtml = sb.ToString();
            TempData["MyFav_Html_str"] = mcfavHtml;
            return View();
        }
        //用户反馈
        public ActionResult Member_Msg()
        {
            String txt = HttpContext.Request["content"] == null ? string.Empty : HttpContext.Request["content"].ToString();
            // Nothing happens on an empty post; CheckUserId runs only when content is present.
            if (!String.IsNullOrEmpty(txt))
            {
                Shop.Models.MemberModels md = new MemberModels();
                String UserName = CheckUserId();
                DataTable dt = new DataTable();
                dt = md.GetuserInfoByFiter("  Username='" + UserName.Replace("'", "''") + "' ");
                String userid = dt.Rows[0]["id"].ToString();
                MMsgModels ms = new MMsgModels();
                // AddMsg returns false on any failure, and that result is not checked here.
                ms.AddMsg(userid, txt);
            }
            return View();
        }

        //密码修改
        public ActionResult Member_Cheng_Pwd()
        {
            String pwdo = HttpContext.Request["pwdo"] == null ? string.Empty : HttpContext.Request["pwdo"].ToString();
            String pwdn = HttpContext.Request["pwdn"] == null ? string.Empty : HttpContext.Request["pwdn"].ToString();
            string UserName = CheckUserId();
            MODEL.MMember Model_Member = new MODEL.MMember();
            MemberModels bll_user = new MemberModels();
            // ChangePwd gets the member name with the new password pwdn and, separately, the old
            // password pwdo. It runs whenever pwdo is non-empty, even if pwdn is empty, and
            // nothing is reported to the view.
            if (!string.IsNullOrEmpty(pwdo))
            {
                Model_Member.UserName = UserName;
                Model_Member.UserPwd = pwdn;
                bll_user.ChangePwd(Model_Member, pwdo);
            }
            return View();
        }
        //银行转账信息
        public ActionResult Member_Bank()
        {
            return View();
        }
        /// <summary>
        /// 会员登陆
        /// </summary>
        /// <returns></returns>
        public ActionResult Member_Login()
        {
            MODEL.MMember Model_Member = new MODEL.MMember();
            Random ranmdom = new Random();                  // 产生随机验证码数字

            String r_code = ranmdom.Next(1000, 9999).ToString();

            // The code goes to the view only; this action does not compare any posted code.
            TempData["member_Login_r_code"] = r_code;   //传参数到里面

            if (HttpContext.Request["email"] != null)
            {
                // The posted email is used as the user name for CheckUser.
                Model_Member.UserName = HttpContext.Request["email"] == null ? "" : HttpContext.Request["email"].ToString();
                Model_Member.UserPwd = HttpContext.Request["pwd"] == null ? "" : HttpContext.Request["pwd"].ToString();
                MemberModels Model_MemberModels = new MemberModels();
                if (Model_MemberModels.CheckUser(Model_Member))
                {
                    //写入cookie
                    HttpContext.Response.Cookies["MemberName"].Value = Model_Member.UserName;
                    // Success writes the name to both the cookie and the session; CheckUserId
                    // reads only the session.
                    HttpContext.Session["MemberName"] = Model_Member.UserName;
                    return RedirectToAction("index", "index");     //操作结束
                }
                else
                {
                    // Failure hands a message and two scripts, both returning to the login page,
                    // to the ShowMessage action of the Index controller.
                    TempData["show_message"] = "用户名或密码错误，系统5秒钟后会自动返回登陆页面。";
                    TempData["msg_script"] = " location.href='/Member/Member_Login'; ";
                    TempData["msg_back"] = "location.href='/Member/Member_Login'; ";
                    return RedirectToAction("ShowMessage", "Index");
                }

            }
            return View();
        }
        /// <summary>
        /// 检查用户名是否存在
        /// </summary>
        /// <returns></returns>
        public ActionResult CheckuserEmail()
        {
            String UserName = HttpContext.Request["userName"] == null ? "" : HttpContext.Request["userName"].ToString();
            MemberModels Model_MemberModels = new MemberModels();
            Boolean bret = Model_MemberModels.CheckUserEmail(UserName);
            String jsonsstr = string.Empty;
            // The view receives "yes" when CheckUserEmail returns true and "no" otherwise.
            if (bret)
            {
                jsonsstr = "yes";
            }
            else
            {
                jsonsstr = "no";
            }
            TempData["CheckeMemberEmailJsons"] = jsonsstr;
            return View();
        }
        /// <summary>
        /// 会员退出
        /// </summary>
        /// <returns></returns>
        public ActionResult member_Logout()
        {
            // The cookie value is emptied and the session abandoned. Because CheckUserId reads the
            // session, later member pages redirect to login.
            HttpContext.Response.Cookies["MemberName"].Value = "";
            HttpContext.Session.Abandon();
            return RedirectToAction("index", "index");

        }
        /// <summary>
        /// 检查用户是否登陆
        /// </summary>
        /// <returns></returns>
        public string CheckUserId()
        {
            // Returns the session name. When no name is set it issues a redirect to the login page
            // and returns an empty string, which callers then pass into their lookups.
            string UserName = string.Empty;
            if (HttpContext.Session["MemberName"] == null)
            {
                HttpContext.Response.Redirect("/member/member_login");
            }
            else
            {
                UserName = HttpContext.Session["MemberName"].ToString();
            }
            return UserName;
        }
        /// <summary>
        /// 添加收藏
        /// </summary>
        /// <returns></returns>
        public ActionResult fav()
        {
            string proid = HttpContext.Request["id"] == null ? "" : HttpContext.Request["id"].ToString();
            MemberModels md = new MemberModels();
            string UserName = CheckUserId();
            // The user id comes from GetUserIdByName, and a missing id parameter becomes an empty
            // product id for AddFav. The redirect then shows the updated favourites list.
            string userid = md.GetUserIdByName(UserName);
            new MCartModels().AddFav(userid, proid);

            return RedirectToAction("member_fav", "member");
        }

    }
}

/*
 * Checkout entry page with two paths. With login_type and email set, it checks the member's
 * credentials, then goes to the address page on success or the member login page on failure.
 * Otherwise, when the guest form fields are posted, it creates a temporary member with a generated
 * name and random password and signs that name in. It then builds an MOrder from the delivery
 * fields and keeps it in Session["model_order"] for Order_End. Finally it copies the same details
 * onto the member record and moves on to the shipping page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Shop.Models;

namespace Mall.Order
{
    public partial class Order_Login : System.Web.UI.Page
    {
        protected Top headuc;
        protected Footer footeruc;
        public string r_code;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect ends the request, so with no cart cookie nothing below runs.
            string cart = Request.Cookies["cart"] == null ? string.Empty : Request.Cookies["cart"].Value;
            cart = Server.UrlDecode(cart);
            if (!string.IsNullOrEmpty(cart))
            {

            }
            else
            {
               Response.Redirect("/");
            }
            string user = string.Empty;
            string pwd = string.Empty;
            string rtype = string.Empty;
            MODEL.MMember model = new MODEL.MMember();
            rtype = Request["login_type"] == null ? string.Empty : Request["login_type"].ToString();

            // With login_type set but no email, control falls through to the guest path below.
            if (!string.IsNullOrEmpty(rtype))
            {
                if (Request["email"] != null)
                {

                    model.UserName = Request["email"] == null ? "" : Request["email"].ToString();
                    model.UserPwd = Request["pwd"] == null ? "" : Request["pwd"].ToString();
                    Shop.Models.MemberModels MemberModels = new Shop.Models.MemberModels();
                    if (MemberModels.CheckUser(model))
                    {
                        Response.Cookies["MemberName"].Value = model.UserName;
                        Session["MemberName"] = model.UserName;
                        Response.Redirect("/order/order_address.aspx");
                    }
                    else
                    {
                        Response.Redirect("/member/member_login.aspx");
                    }

                }
                else
                {
                    

                }
            }
            ///nobody login
            Random r_codeR = new Random();
            // A fresh code from 1000 to 9998 on each load, exposed to the markup as r_code; the
            // same Random also supplies the order-number suffix.
            r_code = r_codeR.Next(1000, 9999).ToString();
            MODEL.MOrder modelorder = new MODEL.MOrder();
            if (Request["ctl00_MainPlace_txtCustomerName"] != null)
            {
                // The guest name is the time text followed by a random number under 100000; the
                // password is a GUID written as 32 hex digits without hyphens.
                user = DateTime.Now.ToString("yyyyMMddhhmmss");
                Random rnd = new Random();
                user = user + rnd.Next(100000);
                pwd = Guid.NewGuid().ToString("N");
                model.UserName = user;
                model.UserPwd = pwd;
                Shop.Models.MemberModels service = new Shop.Models.MemberModels();
                // The generated name is signed in through cookie and session before the temporary
                // member is created.
                Response.Cookies["MemberName"].Value = model.UserName;
                Session["MemberName"] = model.UserName;
                bool num = service.CreateMemberTemp(model);

                Shop.Models.MemberModels MemberModelsp = new Shop.Models.MemberModels();
                // The user id is read back by name after creation, so the order links to the new
                // temporary member; the order number is that name plus six random digits.
                modelorder.Userid = Convert.ToInt32(MemberModelsp.GetUserIdByName(model.UserName));
                modelorder.OrderNum = model.UserName + r_codeR.Next(100000, 999999).ToString();
                modelorder.RecMobile = Request["ctl00_MainPlace_txtCellphone1"];
                modelorder.RecZip = Request["ctl00_MainPlace_txtPostCode1"];
                // Province, city and street text are joined with no separator.
                modelorder.RecAddress = Request["ctl00_MainPlace_cmbProvince"] + Request["ctl00_MainPlace_cmbCity"] + Request["ctl00_MainPlace_txtAddress"];
                modelorder.RecName = Request["ctl00_MainPlace_txtCustomerName"];
                Session["model_order"] = modelorder;

                //-------user update
                MODEL.MMember modelsim = new MODEL.MMember();

                modelsim.UserName = user;
                modelsim.Mobile = modelorder.RecMobile;
                modelsim.ZipCode = modelorder.RecZip;
                modelsim.Address = modelorder.RecAddress;
                modelsim.Name = modelorder.RecName;
                MemberModelsp.UpdateSimgUser(modelsim);

                Response.Redirect("/order/order_ship.aspx");
            }

            
   
        }

    }

}

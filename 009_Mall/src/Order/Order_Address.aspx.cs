/*
 * First checkout step. It prefills the recipient fields of model_order from the member's profile.
 * When the address form is posted, it builds the order header, copies the entered address back
 * into the profile, stores the order in Session["model_order"] for the later checkout pages, and
 * redirects to the shipping step.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Shop.Models;

namespace Mall.Order
{
    public partial class Order_Address : System.Web.UI.Page
    {
        protected Top headuc;
        protected Footer footeruc;
        public MODEL.MOrder model_order = new MODEL.MOrder();
        protected void Page_Load(object sender, EventArgs e)
        {
            MemberModels bll = new MemberModels();
            string Memberid = bll.CheckUserIdOrder();
            System.Data.DataTable userdt = new System.Data.DataTable();
            // The user name is quote-doubled for the SQL literal, and Rows[0] expects the name to
            // match a row.
            userdt = bll.GetuserInfoByFiter(" username='" + (Memberid ?? "").Replace("'", "''") + "'");
            System.Data.DataRow row = userdt.Rows[0];
            model_order.RecAddress = row["address"].ToString();
            model_order.RecMobile = row["mobile"].ToString();
            model_order.RecName = row["name"].ToString();
            model_order.RecZip = row["zipcode"].ToString();
            // The field names carry the ctl00_MainPlace_ prefix, and their presence marks a post.
            // A request without them only shows the prefilled values.
            if (Request["ctl00_MainPlace_txtCellphone1"] != null)
            {
                MOrderModels bll_order = new MOrderModels();
                model_order.OrderNum = bll_order.GetOrderNumbernew();
                model_order.Userid = Convert.ToInt32(bll.GetUserIdByName(Memberid));
                model_order.RecMobile = Request["ctl00_MainPlace_txtCellphone1"];
                model_order.RecZip = Request["ctl00_MainPlace_txtPostCode1"];
                // Province, city and street are joined with no separator, e.g. "A" + "B" + "12
                // Road" gives "AB12 Road".
                model_order.RecAddress = Request["ctl00_MainPlace_cmbProvince"] + Request["ctl00_MainPlace_cmbCity"] + Request["ctl00_MainPlace_txtAddress"];
                model_order.RecName = Request["ctl00_MainPlace_txtCustomerName"];
                MODEL.MMember model_member = new MODEL.MMember();
                model_member.UserName = Memberid;
                model_member.Mobile = model_order.RecMobile;
                model_member.ZipCode = model_order.RecZip;
                model_member.Address = model_order.RecAddress;
                model_member.Name = model_order.RecName;
                bll.UpdateSimgUser(model_member);
                Session["model_order"] = model_order;
                // Response.Redirect ends the response, so nothing after it runs on a post.
                Response.Redirect("/order/order_ship.aspx");

            }



        }
    }
}

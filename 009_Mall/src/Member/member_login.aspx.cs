/*
 * Member login page. Each load draws a fresh four-digit r_code for the markup. When an email
 * parameter is present, it checks email and password with MemberModels.CheckUser and stores the
 * name in cookie and session on success. It then redirects home whether or not the check passed.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Mall.Member
{
    public partial class Member_Login : System.Web.UI.Page
    {
        protected Top headuc;
        protected Footer footeruc;
        public string r_code = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            MODEL.MMember model = new MODEL.MMember();
            Random r_codeR = new Random();
            // Random.Next(1000, 9999) excludes the upper bound, so codes run from 1000 to 9998.
            r_code = r_codeR.Next(1000, 9999).ToString();

            if (Request["email"] != null)
            {
                model.UserName = Request["email"] == null ? "" : Request["email"].ToString();
                model.UserPwd = Request["pwd"] == null ? "" : Request["pwd"].ToString();
                Shop.Models.MemberModels service = new Shop.Models.MemberModels();
                if (service.CheckUser(model))
                {
                    Response.Cookies["MemberName"].Value = model.UserName;
                    Session["MemberName"] = model.UserName;
                    Response.Redirect("/default.aspx");
                }
                else
                {
                    Response.Redirect("/default.aspx");
                }
            } 
        }


    }

}

/*
 * Handles member sign-up. Every load makes a random four-digit r_code for the markup. When the
 * form posts "email", it builds an MMember from email and pwd, calls CreateMemberS, and uses the
 * email as user name if none was set. It then stores that name in the "MemberName" cookie and
 * session and redirects to reg_mobile.aspx.
 */
using System;
using Shop.Models;
using MODEL;


namespace Mall.Member
{

    public partial class reg_member : System.Web.UI.Page
    {
        protected Top headuc;
        protected Footer footeruc;

        public string r_code = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            MMember msmod = new MMember();

            byte[] rnd = new byte[4];
            using (var rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
            {
                rng.GetBytes(rnd);
            }
            // A random unsigned value mod 8999 falls in 0..8998, and adding 1000 gives 1000..9999.
            // For example, 20000 % 8999 = 2002, which gives "3002".
            r_code = (BitConverter.ToUInt32(rnd, 0) % 8999 + 1000).ToString();

            if (Request.Form["email"] != null)
            {
                msmod.Email = Request.Form["email"] == null ? "" : Request.Form["email"].ToString();
                msmod.UserPwd = Request.Form["pwd"] == null ? "" : Request.Form["pwd"].ToString();
                var bll = new MemberModels();
                bll.CreateMemberS(msmod);
                // If UserName is still empty after CreateMemberS, the email is used instead.
                if (string.IsNullOrEmpty(msmod.UserName))
                {
                    msmod.UserName = msmod.Email;
                }
                Response.Cookies["MemberName"].Value = msmod.UserName;
                Session["MemberName"] = msmod.UserName;
                Response.Redirect("/member/reg_mobile.aspx");
            }


        }
    }
}

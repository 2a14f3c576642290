/*
 * Sends visitors without Session["Msuser"], which CheckLogin sets, to the admin login page.
 * Logged-in admins get the page markup.
 */
using System;
using System.Web.UI;

namespace Mall.ManageMC3System
{
    public partial class Sms : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["Msuser"] == null)
            {
                Response.Redirect("/managemc3system/login.aspx");
            }

        }
    }
}

/*
 * Admin page that redirects to the admin login page whenever there is no "Msuser" session value.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Mall.ManageMC3System
{
    public partial class HomePage : System.Web.UI.Page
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

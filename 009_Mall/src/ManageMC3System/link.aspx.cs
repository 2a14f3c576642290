/*
 * Admin page whose load handler only enforces login. A missing "Msuser" session value redirects to
 * the admin login page before the page renders.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BLL.Models;
namespace Mall.ManageMC3System
{
    public partial class link : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected void Page_Load(object sender, EventArgs e)
        {   
            if (Session["Msuser"] == null)
            {
                Response.Redirect("/managemc3system/login.aspx");
            }
        }
    }
}

/*
 * Redirects to the management login page when the session has no "Msuser" value; otherwise the
 * page renders normally.
 */
using System;

namespace Mall.ManageMC3System
{
    public partial class UserInfo : System.Web.UI.Page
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

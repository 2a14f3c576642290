/*
 * Points the register link at Register.aspx and passes the current ReturnUrl query value along in
 * URL-encoded form.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Mall.Account
{
    public partial class Login : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            RegisterHyperLink.NavigateUrl = "Register.aspx?ReturnUrl=" + System.Web.HttpUtility.UrlEncode(Request.QueryString["ReturnUrl"]);

        }
    }
}

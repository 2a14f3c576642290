/*
 * Code-behind for the management login page; it only declares the head and form controls, and its
 * load handler does nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Mall.ManageMC3System
{
    public partial class Login : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm Form1;

        protected void Page_Load(object sender, EventArgs e)
        {
           
        }
    }
}

/*
 * Code-behind for a page whose load handler is empty, so only its markup renders.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Mall.Account
{
    public partial class ChangePasswordSuccess : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}

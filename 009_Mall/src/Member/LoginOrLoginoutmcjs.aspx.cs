/*
 * Page with an empty load handler; the code-behind adds no behaviour to the request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BLL.Models;

namespace Mall.Member
{
    public partial class LoginOrLoginoutmcjs : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
           
        }

       
    }
}

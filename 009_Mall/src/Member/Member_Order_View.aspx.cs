/*
 * Member page with header and footer controls and an empty load handler, so it loads no data
 * itself.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BLL.Models;
namespace Mall.Member
{
    public partial class Member_Order_View : System.Web.UI.Page
    {
        protected Top headuc;
        protected Footer footeruc;
        protected void Page_Load(object sender, EventArgs e)
        {
          
        }
    }
}

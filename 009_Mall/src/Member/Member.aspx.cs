/*
 * Member page code-behind that only declares the shared header and footer user controls; its load
 * handler is empty.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Mall.Member
{
    public partial class Member : System.Web.UI.Page 
    {
        protected Top headuc;
        protected Footer footeruc;

        protected void Page_Load(object sender, EventArgs e)
        {
        
        }

    }
}

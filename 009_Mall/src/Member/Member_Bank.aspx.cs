/*
 * Declares the headuc, centerleftmenu and footeruc controls; its load handler adds no code.
 */
using System;
using MODEL;

namespace Mall.Member
{
    public partial class Member_Bank : System.Web.UI.Page
    {
        protected Top headuc;
        protected System.Web.UI.UserControl centerleftmenu;
        protected Footer footeruc;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}

/*
 * Always writes {success:'false'}: l is set to false right before it is tested, and nothing is
 * stored.
 */
using System;

namespace Mall.MCScriptManageServices
{
    public partial class AddConfig : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            bool l = false;
            string a_l = string.Empty;
            if (l)
            {
                a_l = "{success:'true'}";
            }
            else
            {
                a_l = "{success:'false'}";
            }
            Response.Write(a_l);
        }
    }
}

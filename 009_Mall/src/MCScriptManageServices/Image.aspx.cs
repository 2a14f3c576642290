/*
 * Code-behind whose load handler runs no code.
 */
using System;
using System.Web;

namespace Mall.MCScriptManageServices
{
    public partial class Image : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}

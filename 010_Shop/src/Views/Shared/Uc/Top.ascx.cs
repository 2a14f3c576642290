/*
 * On each page load, stores the string returned by MClassModels.GetClassInfoForTop in the public
 * str_html field, replacing its empty default.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Shop.Models;

namespace Shop.Views.Shared.Uc
{
    public class Top : System.Web.UI.UserControl
    {
        public string str_html = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            MClassModels cm = new MClassModels();
            str_html = cm.GetClassInfoForTop();
        }
    }
}

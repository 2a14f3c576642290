/*
 * Header user control that fills str_html with the HTML returned by
 * MClassModels.GetClassInfoForTop on each load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BLL.Models;
namespace Mall
{
    public partial class Top : System.Web.UI.UserControl
    {
        public string str_html = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            MClassModels bll = new MClassModels();
            str_html = bll.GetClassInfoForTop();
        }
    }
}

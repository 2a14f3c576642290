/*
 * Code-behind for a Web Forms user control whose page-load handler runs no code.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Library.SqlProvider;
using Shop.Models;
using COMM;
using MODEL;

namespace Shop.Views.Shared.Uc
{
    public partial class UserCenter_Left : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {




        }
    }
}

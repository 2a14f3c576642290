using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LANNORIO.WEB
{
    public partial class Script_Event : System.Web.UI.Page
    {
        public string JSON;
        protected void Page_Load(object sender, EventArgs e)
        {
            JSON = "";
        }

    }
}

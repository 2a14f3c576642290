using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LANNORIO.WEB
{
    public partial class Script_Event : System.Web.UI.Page
    {
    }
}

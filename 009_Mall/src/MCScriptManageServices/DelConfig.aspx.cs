/*
 * Always writes {success:'false'}, because result is set to false and nothing changes it before
 * the reply.
 */
using System;
using System.Web.UI;

using BLL.Models;
using MODEL;

namespace Mall.MCScriptManageServices
{
    public partial class DelConfig : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            bool result = false;
            String Re = string.Empty;
            if (result)
                Re = "{success:'true'}";
            else
                Re = "{success:'false'}";

            Response.Write(Re);
        }
    }
}

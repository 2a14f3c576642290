/*
 * Writes the text from ManageUser.GetUserinfoById for the loginid parameter directly into the
 * response; when loginid is absent, the lookup uses "0".
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Shop.Models;
namespace Mall.MCScriptManageServices
{
    public partial class LoaduserInfo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string loginid = Request["loginid"] == null ? "0" : Request["loginid"].ToString();
            ManageUser mu = new ManageUser();
            string s = mu.GetUserinfoById(loginid);
            Response.Write(s);
        }
    }


}

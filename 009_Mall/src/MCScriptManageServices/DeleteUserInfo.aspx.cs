/*
 * Deletes the user named by the "userinfo" request value through ManageUser.Deltuser and reports
 * the outcome as {success:'true'} or {success:'false'}.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Shop.Models;

namespace Mall.MCScriptManageServices
{
    public partial class DeleteUserInfo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing value is passed as the string "0", so Deltuser always receives a non-null
            // name.
            string userName = Request["userinfo"] == null ? "0" : Request["userinfo"].ToString();
            ManageUser bll = new ManageUser();
            bool b = bll.Deltuser(userName);
            string jsonStr = string.Empty;
            if (b)
            {
                jsonStr = "{success:'true'}";
            }
            else
            {
                jsonStr = "{success:'false'}";
            }
            Response.Write(jsonStr);
        }
    }
}

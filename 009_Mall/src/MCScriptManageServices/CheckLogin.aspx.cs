/*
 * Checks admin credentials from username and userpwd with ManageUser.CheckUser. It replies "1" on
 * success and "0" otherwise.
 */
using System;
using System.Web.UI;

using Shop.Models;
using MODEL;

namespace Mall.MCScriptManageServices
{
    public partial class CheckLogin : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            String username = Request["username"] == null ? "" : Request["username"].ToString();
            String userpwd = Request["userpwd"] == null ? "" : Request["userpwd"].ToString();

            ManageUser murser = new ManageUser();
            MMUser mum = new MMUser();
            mum.userName = username;
            mum.userPwd = userpwd;
            string result = "-1";
            if (murser.CheckUser(mum))
            {
                // Stores the user name in Session["Msuser"], which admin pages such as Sms.aspx
                // test before rendering.
                Session["Msuser"] = mum.userName;
                result = "1";
            }
            else
                result = "0";
            Response.Write(result);
            // Response.End stops the page, so nothing follows the one-character reply.
            Response.End();
        }
    }
}

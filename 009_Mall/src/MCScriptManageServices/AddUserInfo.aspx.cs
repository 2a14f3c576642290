/*
 * Admin endpoint that creates a back-office user from the posted userid, username, userpwd,
 * userstate and roleid values. It saves the user through ManageUser.Adduser and writes
 * {success:'true'} or {success:'false'}.
 */
using System;
using System.Web.UI;

using Shop.Models;
using MODEL;

namespace Mall.MCScriptManageServices
{
    public partial class AddUserInfo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            String userId = Request["userid"] == null ? "" : Request.Form["userid"];
            String username = Request["username"] == null ? "" : Request.Form["username"];
            String userpwd = Request["userpwd"] == null ? "" : Request.Form["userpwd"];
            String userstate = Request["userstate"] == null ? "0" : Request.Form["userstate"];
            String roleId = Request["roleid"] == null ? "0" : Request.Form["roleid"];
            String remarks = Request.Form["remarks"] == null ? "" : Request.Form["remarks"];

            MAdmin adc = new MAdmin();
            adc.Userid = userId;
            adc.UserName = username;
            adc.UserPwd = userpwd;
            adc.UserState = userstate;
            // roleid defaults to "0" when absent. A non-numeric value makes Convert.ToInt32 throw
            // before Adduser runs.
            adc.RoleId = Convert.ToInt32(roleId);

            ManageUser mus = new ManageUser();
            bool result = mus.Adduser(adc);
            String Re = string.Empty;
            if (result)
                Re = "{success:'true'}";
            else
                Re = "{success:'false'}";
            Response.Write(Re);
        }
    }
}

/*
 * Edits an admin account. Posted fields are copied into an MAdmin, which ManageUser.EditUser
 * saves, and the boolean result is written as {success:'true'} or {success:'false'}.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Shop.Models;
namespace Mall.MCScriptManageServices
{
    public partial class UpdateUserInfo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string userid, username,userpwd, userstate,roleid,remarks,id;

            // Each field except remarks is checked for presence in any request collection but read
            // from the posted form only.
            userid = Request["userid"] == null ? "" : Request.Form["userid"];
            username = Request["username"] == null ? "" : Request.Form["username"];
            userpwd = Request["userpwd"] == null ? "" : Request.Form["userpwd"];
            userstate = Request["userstate"] == null ? "0" : Request.Form["userstate"];
            roleid = Request["roleid"] == null ? "0" : Request.Form["roleid"];
            remarks = Request.Form["remarks"] == null ? "" : Request.Form["remarks"];
            id = Request["id"] == null ? "0" : Request.Form["id"];

            MODEL.MAdmin admin = new MODEL.MAdmin();
            admin.Userid = userid;
            admin.UserName = username;
            admin.UserPwd = userpwd;
            admin.UserState = userstate;
            // userstate stays text, while roleid and id go through Convert.ToInt32, so only these
            // two can fail on non-numeric input; when absent they become 0.
            admin.RoleId = Convert.ToInt32(roleid);
            admin.Id = Convert.ToInt32(id);

            ManageUser mu = new ManageUser();
            bool status = mu.EditUser(admin);
            string str =  string.Empty;
            if (status)
            {
                str = "{success:'true'}";
            }
            else
            {
                str = "{success:'false'}";
            }
            Response.Write(str);
            
        }
    }
}

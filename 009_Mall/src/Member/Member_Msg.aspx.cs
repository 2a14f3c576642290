/*
 * Stores a message from the logged-in member. When content is present, the member's id is looked
 * up by user name and passed with the content to MMsgModels.AddMsg.
 */
using System;
using System.Data;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Shop.Models;
using MODEL;

namespace Mall.Member
{
    public partial class Member_Msg : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string content = Request["content"] == null ? string.Empty : Request["content"].ToString();
            if (!string.IsNullOrEmpty(content))
            {
                MemberModels user = new MemberModels();
                string username = user.CheckUserId();
                DataTable dtuserinfo = new DataTable();
                dtuserinfo = user.GetuserInfoByFiter("  Username='" + (username ?? string.Empty).Replace("'", "''") + "' ");
                // Rows[0] throws if no member row matches the name, so no message is stored in
                // that case.
                string userid = dtuserinfo.Rows[0]["id"].ToString();

                MMsgModels msg = new MMsgModels();
                msg.AddMsg(userid, content);

            }
        }
    }
}

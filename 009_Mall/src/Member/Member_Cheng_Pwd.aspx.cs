/*
 * Changes the logged-in member's password. When pwdo is non-empty, it passes an MMember holding
 * the name from CheckUserId and the pwdn value to ChangePwd, together with pwdo.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Shop.Models;
using MODEL;

namespace Mall.Member
{
    public partial class Member_Cheng_Pwd : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string pwdo = Request["pwdo"] == null ? string.Empty : Request["pwdo"].ToString();
            string pwdn = Request["pwdn"] == null ? string.Empty : Request["pwdn"].ToString();

            MMember m = new MMember();
            MemberModels user = new MemberModels();
            string username = user.CheckUserId();
            // Without pwdo, the page only renders and nothing is changed. An empty pwdn is still
            // passed when pwdo is present.
            if (!string.IsNullOrEmpty(pwdo))
            {
                m.UserName = username;
                m.UserPwd = pwdn;
                user.ChangePwd(m, pwdo);
            }
        
        }
    }
}

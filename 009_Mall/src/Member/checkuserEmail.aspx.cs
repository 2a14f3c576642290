/*
 * Checks a user name with MemberModels.CheckUserEmail and exposes the answer as "yes" or "no" in
 * CheckeMemberEmailJsons for the page markup; the code-behind writes nothing itself.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Mall.Member
{
    public partial class CheckuserEmail : System.Web.UI.Page
    {
        /// <summary>
        /// Empty until Page_Load runs; afterwards it holds "yes" or "no".
        /// </summary>
        public string CheckeMemberEmailJsons = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            string userName;
            userName = Request["userName"] == null ? "" : Request["userName"].ToString();
            Shop.Models.MemberModels MemberModels = new Shop.Models.MemberModels();
            bool status = MemberModels.CheckUserEmail(userName);
            string str = string.Empty;
            if (status)
            {
                str = "yes";
            }
            else
            {
                str = "no";
            }
            CheckeMemberEmailJsons = str;
        }
    }

}

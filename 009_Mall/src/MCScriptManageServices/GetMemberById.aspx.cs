/*
 * Writes the string that MemberModels.GetMemberInfoByid returns for the "id" request value, which
 * is empty when absent.
 */
using System;

namespace Mall.MCScriptManageServices
{
    public partial class GetMemberById : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string id = Request["id"] == null ? "" : Request["id"].ToString();
            Shop.Models.MemberModels cmod = new Shop.Models.MemberModels();
            string re = cmod.GetMemberInfoByid(id);
            Response.Write(re);
        }
    }
}

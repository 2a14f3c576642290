/*
 * Deletes the member named by the request's id and answers with {success:'true'} or
 * {success:'false'} according to MemberModels.DelMember's result, written straight into the
 * response.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Mall.MCScriptManageServices
{
    public partial class DeleteMember : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string id;
            // An absent id turns into an empty string, which reaches DelMember unchanged.
            id = Request["id"] == null ? "" : Request["id"].ToString();

            Shop.Models.MemberModels MemberModels = new Shop.Models.MemberModels();
            bool status = MemberModels.DelMember(id);
            string str = string.Empty;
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

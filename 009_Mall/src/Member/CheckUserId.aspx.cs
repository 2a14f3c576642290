/*
 * Adds the request's id to the signed-in member's favourites. The member name from CheckUserId is
 * mapped to a user id, and the stored list is extended and saved back with SetFav.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Shop.Models;

namespace Mall.Member
{
    public partial class CheckUserId : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            string id;
            id = Request["id"] == null ? "" : Request["id"].ToString();
            Shop.Models.MemberModels MemberModels = new Shop.Models.MemberModels();
            string name = MemberModels.CheckUserId();
            string userid = MemberModels.GetUserIdByName(name);
            string fav = MemberModels.GetFav(userid);
            // With no saved list, the id alone is stored. Otherwise the first character of the old
            // list is dropped before "," and the id are appended, so ",5,7" plus 9 becomes
            // "5,7,9".
            MemberModels.SetFav(userid, string.IsNullOrEmpty(fav) ? id : fav.Substring(1) + "," + id);

        }
    }
}

/*
 * Returns one page of admin users. start and limit come from the request, each defaulting to "0",
 * and the text ManageUser.Getinfo builds from them is written unchanged to the response.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Shop.Models;
using MODEL;
namespace Mall.MCScriptManageServices
{
    public partial class UserInfo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string start;
            string limit;



            start = Request["start"] == null ? "0" : Request["start"].ToString();
            limit = Request["limit"] == null ? "0" : Request["limit"].ToString();
            string s = string.Empty;
            ManageUser _ManageUser = new ManageUser();
            s = _ManageUser.Getinfo(start,limit);
            Response.Write(s);
        }
    }


}

/*
 * Returns one page of articles. The start and limit request values default to "0" and go as
 * strings to MArticleModels.AllArticle with an empty third argument, and the returned string is
 * written unchanged.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Shop.Models;
namespace Mall.MCScriptManageServices
{
    public partial class AllArticle : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string Start = Request["start"] == null ? "0" : Request["start"].ToString();

            string Limit = Request["limit"] == null ? "0" : Request["limit"].ToString();
            
            MArticleModels bll = new MArticleModels();
            string jsonStr = bll.AllArticle(Start, Limit, ""); 
            Response.Write(jsonStr);
        }
    }
}

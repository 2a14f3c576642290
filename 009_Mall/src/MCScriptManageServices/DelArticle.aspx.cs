/*
 * Deletes the article named by the "id" request value (an empty string when absent) through
 * MArticleModels.DelArticle, and writes {success:'true'} or {success:'false'} from its boolean
 * result.
 */
using System;

namespace Mall.MCScriptManageServices
{
    public partial class DelArticle : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //返回json 数据
            var id = Request["id"] == null ? "" : Request["id"].ToString();
            var cls = new Shop.Models.MArticleModels();
            var l = cls.DelArticle(id);
            string a_l = string.Empty;
            if (l)
            {
                a_l = "{success:'true'}";
            }
            else
            {
                a_l = "{success:'false'}";
            }
            Response.Write(a_l);
        }
    }
}

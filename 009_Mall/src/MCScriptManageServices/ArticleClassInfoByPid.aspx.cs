/*
 * Writes the string that MClassModels.GetArticleClassInfo returns for the "id" request value,
 * which is an empty string when absent.
 */
using System;

namespace Mall.MCScriptManageServices
{
    public partial class ArticleClassInfoByPid : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string id = Request["id"] == null ? "" : Request["id"].ToString();
            string re = string.Empty;
            //栏目操作
            var cls = new BLL.Models.MClassModels();
            re = cls.GetArticleClassInfo(id);
            Response.Write(re);
        }
    }
}

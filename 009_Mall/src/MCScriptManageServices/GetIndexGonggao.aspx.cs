/*
 * Writes the ten newest articles of class 10, ordered by descending id, serialized by ArticleJson.
 * The row count is passed along with the table. The ordering clause travels inside the condition
 * argument.
 */
using System;
using System.Data;

namespace Mall.MCScriptManageServices
{
    public partial class GetIndexGonggao : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //查询公告最新的十条
            Shop.Models.MArticleModels marbll = new Shop.Models.MArticleModels();
            DataTable dt = new DataTable();
            dt = marbll.GetArticleByFiter(" top 10", " 1=1 and classid=10 order by id desc ");
            Response.Write(marbll.ArticleJson(dt, dt.Rows.Count));

        }
    }
}

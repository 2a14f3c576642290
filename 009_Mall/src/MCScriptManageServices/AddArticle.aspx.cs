/*
 * Builds an MArticle from the ID, Name, Classid, Content, flag and istj request values, saves it
 * through MArticleModels.AddArticle, and writes {success:'true'} or {success:'false'} as the whole
 * response.
 */
using System;
using MODEL;

namespace Mall.MCScriptManageServices
{
    public partial class AddArticle : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //编辑的文章
            string id = Request["ID"] == null ? "0" : Request["ID"].ToString();
            string pname = Request["Name"] == null ? "" : Request["Name"].ToString();
            string classid = Request["Classid"] == null ? "0" : Request["Classid"].ToString();
            string pcontent = Request["Content"] == null ? "" : Request["Content"].ToString();
            string flag = Request["flag"] == null ? "0" : Request["flag"].ToString();
            string istj = Request["istj"] == null ? "0" : Request["istj"].ToString();

            MArticle model = new MArticle();
            model.ID = Convert.ToInt32(id);
            model.Name = pname;
            model.Classid = Convert.ToInt32(classid);
            // CRLF pairs become "</br>" and any remaining lone CR or LF is removed, so "a\r\nb\nc"
            // is stored as "a</br>bc".
            model.Content = pcontent.Replace("\r\n", "</br>").Replace("\r", "").Replace("\n", "");
            model.Flag = Convert.ToInt32(flag);
            model.Istj = Convert.ToInt32(istj);
            //分类操作
            var cls = new Shop.Models.MArticleModels();
            bool l = cls.AddArticle(model);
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

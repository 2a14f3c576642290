/*
 * Creates a class record from the ClassName, ParentId and Intro request values through
 * MClassModels.AddClassinfo, and writes a {success:...} flag reporting the result.
 */
using System;
using MODEL;

namespace Mall.MCScriptManageServices
{
    public partial class AddClassInfo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //分类
            //返回json 数据
            var clname = Request["ClassName"] == null ? "" : Request.Form["ClassName"];
            var pid = Request["ParentId"] == null ? "0" : Request.Form["ParentId"];
            var intro = Request["Intro"] == null ? "" : Request.Form["Intro"];

            var model = new MClassInfo();

            var clsbll = new BLL.Models.MClassModels();
            model.ClassName = clname;
            // Convert.ToInt32 turns a null ParentId into 0.
            model.ParentId = Convert.ToInt32(pid);
            model.Intro = intro;
            bool l = clsbll.AddClassinfo(model);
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

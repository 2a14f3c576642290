/*
 * Writes the string that MClassModels.GetInfoByPid returns for the "id" request value, which
 * defaults to "0".
 */
using System;

namespace Mall.MCScriptManageServices
{
    public partial class ClassInfoByPid : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //返回json 数据
            var id = Request["id"] == null ? "0" : Request["id"].ToString();
            //分类操作
            var cls = new BLL.Models.MClassModels();
            var a_clslist = cls.GetInfoByPid(id);
            Response.Write(a_clslist);
        }
    }
}

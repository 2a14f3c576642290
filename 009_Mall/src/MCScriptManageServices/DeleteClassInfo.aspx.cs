/*
 * Deletes the class named by the "id" request value (an empty string when absent) through
 * MClassModels.DeleteById, and writes {success:'true'} or {success:'false'} from the returned
 * boolean.
 */
using System;

namespace Mall.MCScriptManageServices
{
    public partial class DeleteClassInfo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string id = Request["id"] == null ? "" : Request["id"].ToString();
            var cls = new BLL.Models.MClassModels();
            var l = cls.DeleteById(id);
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

/*
 * Saves edits to one class. It reads ClassName, ParentId, Intro and id, copies them into an
 * MClassInfo, passes that to MClassModels.EditClassInfo and writes {success:'true'} or
 * {success:'false'}.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BLL.Models;
namespace Mall.MCScriptManageServices
{
    public partial class UpdateClassInfo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
           /////////修改基本信息
            string ClassName,ParentId, Intro, id;

            // Presence is tested across all request collections, but the value itself is read from
            // the posted form only.
            ClassName = Request["ClassName"] == null ? "" : Request.Form["ClassName"];
            ParentId = Request["ParentId"] == null ? "0" : Request.Form["ParentId"];
            Intro = Request["Intro"] == null ? "" : Request.Form["Intro"];
            id = Request["id"] == null ? "0" : Request.Form["id"];

            MODEL.MClassInfo minfo = new MODEL.MClassInfo();
            BLL.Models.MClassModels MClassModels = new BLL.Models.MClassModels();
            minfo.ClassName = ClassName;
            // ParentId and id default to "0"; non-numeric text makes Convert.ToInt32 throw
            // FormatException before EditClassInfo runs.
            minfo.ParentId = Convert.ToInt32(ParentId);
            minfo.Intro = Intro;
            minfo.ID = Convert.ToInt32(id);
            bool status = MClassModels.EditClassInfo(minfo);
            string str = string.Empty;
            if (status)
            {
                str = "{success:'true'}";
            }
            else
            {
                str = "{success:'false'}";
            }
            Response.Write(str);
        }
    }
}

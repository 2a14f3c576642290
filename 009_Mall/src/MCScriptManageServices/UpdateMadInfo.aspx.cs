/*
 * Updates an advertisement record from the id, name, picture, title and URL request values. It
 * answers with the boolean result of MAdModels.UpdateMad as {success:'true'} or {success:'false'}.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MODEL;
using Shop.Models;

namespace Mall.MCScriptManageServices
{
    public partial class UpdateMadInfo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the id is numeric. Its "0" default keeps Convert.ToInt32 from throwing when the
            // id is missing, while the text fields default to empty strings.
            string Id = Request["id"] == null ? "0" : Request["id"].ToString();

            string Adname = Request["Adname"] == null ? "" : Request["Adname"].ToString();

            string Adpic = Request["Adpic"] == null ? "" : Request["Adpic"].ToString();

            string adtitle = Request["adtitle"] == null ? "" : Request["adtitle"].ToString();

            string adurl = Request["adurl"] == null ? "" : Request["adurl"].ToString();

            MAD model = new MAD();
            model.Id = Convert.ToInt32(Id);
            model.Adname = Adname;
            model.Adpic = Adpic;
            model.Adtitle = adtitle;
            model.Adurl = adurl;
            MAdModels bll = new MAdModels();
            bool flag = bll.UpdateMad(model);
            string jsonStr = string.Empty;
            if (flag)
            {
                jsonStr = "{success:'true'}";
            }
            else
            {
                jsonStr = "{success:'false'}";
            }
            Response.Write(jsonStr);
        }
    }
}

/*
 * Writes the listing text that BLL.Models.MClassModels.GetAllInfo returns for the start and limit
 * request values. Both default to "0", and the filter is empty.
 */
using System;
using System.Web.UI;

using BLL.Models;
using MODEL;

namespace Mall.MCScriptManageServices
{
    public partial class ClassInfo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
           string start = Request["start"] == null ? "0" : Request["start"].ToString();
           string limit = Request["limit"] == null ? "0" : Request["limit"].ToString();
           string result = string.Empty;
           MClassModels classman = new MClassModels();
           result = classman.GetAllInfo(start,limit,"");
           Response.Write(result);

        }
    }
}

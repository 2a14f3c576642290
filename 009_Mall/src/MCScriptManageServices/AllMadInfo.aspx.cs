/*
 * Writes the text returned by MAdModels.AllMad for the start and limit request values, each
 * defaulting to "0", with an empty filter.
 */
using System;
using System.Web.UI;

using Shop.Models;
using MODEL;

namespace Mall.MCScriptManageServices
{
    public partial class AllMadInfo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            string start = Request["start"] == null ? "0" : Request["start"].ToString();
            string limit = Request["limit"] == null ? "0" : Request["limit"].ToString();
            MAdModels mad = new MAdModels();
            string Result = mad.AllMad(start, limit, "");
            Response.Write(Result);
        }
    }
}

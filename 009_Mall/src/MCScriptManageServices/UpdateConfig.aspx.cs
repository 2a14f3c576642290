/*
 * Sets the value of the config entry with the given id through MConfigMModels.UpdateConfig. It
 * writes {success:'true'} or {success:'false'}.
 */
using System;
using System.Web.UI;

using Shop.Models;
using MODEL;

namespace Mall.MCScriptManageServices
{
    public partial class UpdateConfig : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            String id = Request["id"] == null ? "0" : Request["id"].ToString();
            String value = Request["value"] == null ? "" : Request["value"].ToString();

            MConfigMModels mconfigman = new MConfigMModels();
            MConfig mConfig = new MConfig();

            // A missing id becomes 0 and a missing value becomes an empty string. A non-numeric id
            // throws here, before any update.
            mConfig.Id = Convert.ToInt32(id);
            mConfig.Value = value;
            bool result = mconfigman.UpdateConfig(mConfig);
            String Re = string.Empty;
            if (result)
                Re = "{success:'true'}";
            else
                Re = "{success:'false'}";

            Response.Write(Re);
        }
    }
}

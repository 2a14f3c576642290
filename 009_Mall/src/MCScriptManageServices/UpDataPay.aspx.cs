/*
 * Updates a payment method record. Eight request values are copied into an MPar, and only the id
 * is parsed as a number. The result of MPayMModels.UpdatePay is written back as {success:'true'}
 * or {success:'false'}.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MODEL;
using Shop.Models;
namespace Mall.MCScriptManageServices
{
    public partial class UpdatePay : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The id defaults to "0" because Convert.ToInt32 throws on an empty string.
            // Non-numeric input still throws.
            string Id = Request["id"] == null ? "0" : Request["id"].ToString();

            string Name = Request["Name"] == null ? "" : Request["Name"].ToString();

            string PayUserName = Request["PayUserName"] == null ? "" : Request["PayUserName"].ToString();

            // Account, password and key values are put on the model exactly as received, and
            // missing ones become empty strings.
            string PayPass = Request["PayPass"] == null ? "" : Request["PayPass"].ToString();
            
            string PayKey = Request["PayKey"] == null ? "" : Request["PayKey"].ToString();

            string PayKeyMore = Request["PayKeyMore"] == null ? "" : Request["PayKeyMore"].ToString();

            string Intro = Request["Intro"] == null ? "" : Request["Intro"].ToString();

            string Flag = Request["Flag"] == null ? "0" : Request["Flag"].ToString();
            MPar model = new MPar();
            model.Id = Convert.ToInt32(Id);
            model.Name = Name;
            model.PayUserName = PayUserName;
            model.PayPass = PayPass;
            model.PayKey = PayKey;
            model.PayKeyMore = PayKeyMore;
            model.Intro = Intro;
            // "0", or a missing Flag, sets the record flag to true, and any other value sets it to
            // false. This is the same mapping the shipping endpoint uses.
            if (Flag == "0")
                model.Flag = true;
            else
                model.Flag = false;
            MPayMModels bll = new MPayMModels();
            bool flag = bll.UpdatePay(model);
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

/*
 * Admin endpoint that fills an MPar payment record from request values. It stores the record with
 * MPayMModels.AddPay and answers with {success:'true'} or {success:'false'}.
 */
using System;
using System.Web.UI;

using Shop.Models;
using MODEL;

namespace Mall.MCScriptManageServices
{
    public partial class AddPay : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            String id = Request["id"] == null ? "0" : Request["id"].ToString();
            String Name = Request["Name"] == null ? "" : Request["Name"].ToString();
            String PayUserName = Request["PayUserName"] == null ? "" : Request["PayUserName"].ToString();
            String PayPass = Request["PayPass"] == null ? "" : Request["PayPass"].ToString();
            string PayKey = Request["PayKey"] == null ? "" : Request["PayKey"].ToString();
            String PayKeyMore = Request["PayKeyMore"] == null ? "" : Request["PayKeyMore"].ToString();
            String Intro = Request["Intro"] == null ? "" : Request["Intro"].ToString();
            string Flag = Request["Flag"] == null ? "0" : Request["Flag"].ToString();

            MPar tn = new MPar();
            // An absent id defaults to "0". Non-numeric text makes Convert.ToInt32 throw before
            // anything is stored.
            tn.Id = Convert.ToInt32(id);
            tn.Name = Name;
            tn.PayUserName = PayUserName;
            tn.PayPass = PayPass;
            tn.PayKey = PayKey;
            tn.PayKeyMore = PayKeyMore;
            tn.Intro = Intro;
            // The mapping is inverted: only "0", which is also the default when Flag is missing,
            // sets Flag to true. Any other value, such as "1", sets it to false.
            tn.Flag = Flag == "0" ? true : false;
            MPayMModels payman = new MPayMModels();
            bool result = payman.AddPay(tn);
            String Re = string.Empty;
            if (result)
                Re = "{success:'true'}";
            else
                Re = "{success:'false'}";
            Response.Write(Re);
        }
    }
}

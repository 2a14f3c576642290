/*
 * Updates an existing order from request parameters. Each of nineteen fields is read as text, with
 * a default when absent, converted into an MOrder and handed to MOrderModels.UpdateOrder. The
 * boolean result becomes {success:'true'} or {success:'false'}. Every property of the MOrder is
 * set, so a parameter the client omits reaches UpdateOrder as its default: zero, empty text or the
 * current time.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BLL.Models;

namespace Mall.MCScriptManageServices
{
    public partial class UpdateOrderInfo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            ///////////修改基本订单信息
            string ID, OrderNum, UserId, OrderTime, State, Price, Point, Paytype, RecName, RecAddress,
               RecZip, RecTel, RecMobile, RecArieid, Intro, EmsType, EmsState, EmsNo, EmsIntro;

            ID = Request["ID"] == null ? "0" : Request["ID"].ToString();
            OrderNum = Request["OrderNum"] == null ? "" : Request["OrderNum"].ToString();
            UserId = Request["UserId"] == null ? "0" : Request["UserId"].ToString();
            // An absent OrderTime falls back to the server's current time in local string form,
            // which Convert.ToDateTime parses back under the same culture.
            OrderTime = Request["OrderTime"] == null ? System.DateTime.Now.ToString() : Request["OrderTime"].ToString();
            State = Request["State"] == null ? "0" : Request["State"].ToString();
            Price = Request["Price"] == null ? "0" : Request["Price"].ToString();
            Point = Request["Point"] == null ? "0" : Request["Point"].ToString();
            Paytype = Request["Paytype"] == null ? "" : Request["Paytype"].ToString();
            RecName = Request["RecName"] == null ? "" : Request["RecName"].ToString();
            RecAddress = Request["RecAddress"] == null ? "" : Request["RecAddress"].ToString();
            RecZip = Request["RecZip"] == null ? "" : Request["RecZip"].ToString();
            RecTel = Request["RecTel"] == null ? "" : Request["RecTel"].ToString();
            RecMobile = Request["RecMobile"] == null ? "" : Request["RecMobile"].ToString();
            RecArieid = Request["RecArieid"] == null ? "0" : Request["RecArieid"].ToString();
            Intro = Request["Intro"] == null ? "" : Request["Intro"].ToString();
            EmsType = Request["EmsType"] == null ? "" : Request["EmsType"].ToString();
            EmsState = Request["EmsState"] == null ? "" : Request["EmsState"].ToString();
            EmsNo = Request["EmsNo"] == null ? "" : Request["EmsNo"].ToString();
            EmsIntro = Request["EmsIntro"] == null ? "" : Request["EmsIntro"].ToString();

            MODEL.MOrder minfo = new MODEL.MOrder();
            // Conversions use the server's current culture. Convert.ToInt32 and ToDecimal throw
            // FormatException on text that does not parse, so a malformed value stops the request
            // before UpdateOrder is called. For example, under a culture with "." as its decimal
            // separator, Price "12.50" becomes 12.50m.
            minfo.Id = Convert.ToInt32(ID);
            minfo.OrderNum = OrderNum;
            minfo.Userid = Convert.ToInt32(UserId);
            minfo.OrderTime = Convert.ToDateTime(OrderTime);
            minfo.State = Convert.ToInt32(State);
            minfo.Price = Convert.ToDecimal(Price);
            minfo.Point = Convert.ToInt32(Point);
            minfo.Paytype = Convert.ToInt32(Paytype);
            minfo.RecName = RecName;
            minfo.RecAddress = RecAddress;
            minfo.RecZip = RecZip;
            minfo.RecTel = RecTel;
            minfo.RecMobile = RecMobile;
            minfo.RecArieid = Convert.ToInt32(RecArieid);
            minfo.Intro = Intro;
            minfo.EmsType = Convert.ToInt32(EmsType);
            minfo.EmsState = Convert.ToInt32(EmsState);
            minfo.EmsNo = EmsNo;
            minfo.EmsIntro = EmsIntro;

            Shop.Models.MOrderModels MOrderModels = new Shop.Models.MOrderModels();
            // UpdateOrder's true or false is the only signal the client receives.
            bool status = MOrderModels.UpdateOrder(minfo);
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

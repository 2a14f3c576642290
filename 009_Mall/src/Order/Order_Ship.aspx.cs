/*
 * Shipping step of checkout. On a request carrying post, it takes the pending order from
 * Session["model_order"] and records the chosen shipping id, the memo text, and the shipping name
 * and price looked up by that id. It saves the order back and redirects to order_pay.aspx.
 * Otherwise it loads the shipping list into dt.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

using MODEL;
using Shop.Models;

namespace Mall.Order
{
    public partial class Order_Ship : System.Web.UI.Page
    {

        public MODEL.MOrder model_ordern = new MODEL.MOrder();
        public DataTable dt;
        protected void Page_Load(object sender, EventArgs e)
        {
            MemberModels user = new MemberModels();
            user.CheckUserIdOrder();

            if(Request["post"]!=null)
            {
                MShipMModels msm = new MShipMModels();
                // Without a pending order in the session, the visitor is sent back to
                // order_address.aspx.
                if (Session["model_order"] == null)
                {
                    Response.Redirect("/order/order_address.aspx");
                }
                model_ordern = (MODEL.MOrder)Session["model_order"];
                model_ordern.EmsNo = Request["post"];
                // The send-time selection and the memo text are joined with no separator.
                model_ordern.EmsIntro = Request["ctl00_MainPlace_ddl_SendTime_SendTime"]+Request["memo_text"];
                
                model_ordern.EmsInfo = msm.GetShipNameByid(model_ordern.EmsNo);
                model_ordern.EmsPrice = msm.GetShipPriceByid(model_ordern.EmsNo);
                // Stores the updated order in the session before the redirect to payment.
                Session["model_order"] = model_ordern;
                Response.Redirect("/order/order_pay.aspx");
            }          
            
            MShipMModels ship = new MShipMModels();
            dt = ship.GetShipByShip("1=1");
        }
    }
}

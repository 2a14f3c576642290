/*
 * Loads every payment method row, using the always-true filter "1=1", into the public DataTable
 * dt.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Shop.Models;
using System.Data;
namespace Mall.Order
{
    public partial class Order_Pay : System.Web.UI.Page
    {
        protected Top headuc;
        protected Footer footeruc;
        public DataTable dt = new DataTable();
        protected void Page_Load(object sender, EventArgs e)
        {
          MemberModels bll=new MemberModels();
          MPayMModels bll_pay = new MPayMModels();
          dt = bll_pay.GetPayInfoByFiter("1=1");
        }
    }
}

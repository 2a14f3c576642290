/*
 * Shows the member home page. It gets the current user name from MemberModels.CheckUserId, loads
 * that user's row through GetuserInfoByFiter, and copies its columns into the public model. The ad
 * with id "23" goes into model_ad. Both are read by the markup.
 */
using System;
using MODEL;

namespace Mall.Member
{
    public partial class Member_Center : System.Web.UI.Page
    {
        protected Top headuc;
        protected UserCenter_Left centerleftmenu;
        protected Footer footeruc;
        public MMember model = new MMember();
        public MAD model_ad = new MAD();
        protected void Page_Load(object sender, EventArgs e)
        {
            //在数据库中检查用户信息
            Shop.Models.MemberModels memberbll = new Shop.Models.MemberModels();

            Shop.Models.MAdModels mad = new Shop.Models.MAdModels();

            string username = memberbll.CheckUserId();
            model_ad = mad.GetAdById("23");
            var dt = new System.Data.DataTable();
            // A null user name is treated as empty, and single quotes are doubled so the name
            // stays inside the quoted literal.
            dt = memberbll.GetuserInfoByFiter("  Username='" + (username ?? "").Replace("'", "''") + "' ");
            // Only the first returned row is used, and at least one row is expected. id is
            // converted without a DBNull check.
            model.Id = Convert.ToInt32(dt.Rows[0]["id"].ToString());
            // A DBNull column maps to a default: "" for text fields, 0 for point, and 1 for sex.
            model.UserName = Convert.IsDBNull(dt.Rows[0]["username"]) ? "" : dt.Rows[0]["username"].ToString();
            model.Point = Convert.IsDBNull(dt.Rows[0]["point"]) ? 0 : Convert.ToInt32(dt.Rows[0]["point"].ToString());
            model.Name = Convert.IsDBNull(dt.Rows[0]["Name"]) ? "" : dt.Rows[0]["name"].ToString();
            model.Qq = Convert.IsDBNull(dt.Rows[0]["qq"]) ? "" : dt.Rows[0]["qq"].ToString();
            model.Email = Convert.IsDBNull(dt.Rows[0]["email"]) ? "" : dt.Rows[0]["email"].ToString();
            model.Phone = Convert.IsDBNull(dt.Rows[0]["phone"]) ? "" : dt.Rows[0]["phone"].ToString();
            model.Mobile = Convert.IsDBNull(dt.Rows[0]["mobile"]) ? "" : dt.Rows[0]["mobile"].ToString();
            model.Sex = Convert.IsDBNull(dt.Rows[0]["sex"]) ? 1 : Convert.ToInt32(dt.Rows[0]["sex"].ToString());
            model.Address = Convert.IsDBNull(dt.Rows[0]["address"]) ? "" : dt.Rows[0]["address"].ToString();
            model.ZipCode = Convert.IsDBNull(dt.Rows[0]["zipcode"]) ? "" : dt.Rows[0]["zipcode"].ToString();

        }
    }
}

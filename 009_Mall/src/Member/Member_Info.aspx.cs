/*
 * Shows and saves the member profile. It first loads the current user's row into model, the same
 * way Member_Center does, plus msn. If the request carries an id other than "0", it overwrites the
 * editable fields from the request and calls UpdateCenterUser. Loading runs first, so after a save
 * the rendered model holds the submitted values.
 */
using System;
using MODEL;

namespace Mall.Member
{
    public partial class Member_Info : System.Web.UI.Page
    {
        protected Top headuc;
        protected UserCenter_Left centerleftmenu;
        protected Footer footeruc;
        public MMember model = new MMember();

        protected void Page_Load(object sender, EventArgs e)
        {
            //取得用户的信息
            Shop.Models.MemberModels memberbll = new Shop.Models.MemberModels();
            string username = memberbll.CheckUserId();

            var dt = new System.Data.DataTable();
            // A null user name is treated as empty, and single quotes are doubled so the name
            // stays inside the quoted literal.
            dt = memberbll.GetuserInfoByFiter("  Username='" + (username ?? "").Replace("'", "''") + "' ");
            // The first returned row is used and is expected to exist. model.Id always comes from
            // this row, never from the request.
            model.Id = Convert.ToInt32(dt.Rows[0]["id"].ToString());
            model.UserName = Convert.IsDBNull(dt.Rows[0]["username"]) ? "" : dt.Rows[0]["username"].ToString();
            // DBNull columns map to "" for text, 0 for point and 1 for sex.
            model.Point = Convert.IsDBNull(dt.Rows[0]["point"]) ? 0 : Convert.ToInt32(dt.Rows[0]["point"].ToString());
            model.Name = Convert.IsDBNull(dt.Rows[0]["Name"]) ? "" : dt.Rows[0]["name"].ToString();
            model.Qq = Convert.IsDBNull(dt.Rows[0]["qq"]) ? "" : dt.Rows[0]["qq"].ToString();
            model.Email = Convert.IsDBNull(dt.Rows[0]["email"]) ? "" : dt.Rows[0]["email"].ToString();
            model.Phone = Convert.IsDBNull(dt.Rows[0]["phone"]) ? "" : dt.Rows[0]["phone"].ToString();
            model.Mobile = Convert.IsDBNull(dt.Rows[0]["mobile"]) ? "" : dt.Rows[0]["mobile"].ToString();
            model.Sex = Convert.IsDBNull(dt.Rows[0]["sex"]) ? 1 : Convert.ToInt32(dt.Rows[0]["sex"].ToString());
            model.Address = Convert.IsDBNull(dt.Rows[0]["address"]) ? "" : dt.Rows[0]["address"].ToString();
            model.ZipCode = Convert.IsDBNull(dt.Rows[0]["zipcode"]) ? "" : dt.Rows[0]["zipcode"].ToString();
            model.Msn = Convert.IsDBNull(dt.Rows[0]["msn"]) ? "" : dt.Rows[0]["msn"].ToString();

            //保存成功时
            string id = Request["id"] == null ? "0" : Request["id"].ToString();
            string name = Request["name"] == null ? "" : Request["name"].ToString();
            string qq = Request["qq"] == null ? "" : Request["qq"].ToString();
            string email = Request["email"] == null ? "" : Request["email"].ToString();
            string phone = Request["phone"] == null ? "" : Request["phone"].ToString();
            string mobile = Request["mobile"] == null ? "" : Request["mobile"].ToString();
            // Sex defaults to "0" from the request, unlike the 1 used for a DBNull column. This
            // default only matters when a save runs without a sex value.
            string sex = Request["sex"] == null ? "0" : Request["sex"].ToString();
            String paddress = Request["address"] == null ? "" : Request["address"].ToString();
            String zipcode = Request["ZipCode"] == null ? "" : Request["ZipCode"].ToString();
            String msn = Request["msn"] == null ? "" : Request["msn"].ToString();
            // The request id only acts as the save trigger: "5" and "7" both save, "0" or no id
            // only displays. The model keeps the id read from the database.
            if (id != "0")
            {
                model.Name = name;
                model.Qq = qq;
                model.Email = email;
                model.Phone = phone;
                model.Mobile = mobile;
                // Convert.ToInt32 throws when the posted sex value is not numeric.
                model.Sex = Convert.ToInt32(sex);
                model.Address = paddress;
                model.ZipCode = zipcode;
                model.Msn = msn;
                memberbll.UpdateCenterUser(model);
            }
        }
    }
}

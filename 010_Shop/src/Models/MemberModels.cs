/*
 * Keeps shop member accounts in tb_mc_user, and also handles the SMS gateway settings and a
 * per-user favourites string. Each method builds its SQL by concatenating values: text goes
 * through SqlText, ids and paging values through SqlNumbers, and numeric or date model fields are
 * inserted through ToString. Each database call catches its own exceptions, so a failure shows up
 * only as false, an empty table or empty JSON. The one exception is the indexing of missing rows,
 * which happens outside the try blocks. List and detail reads turn rows into JSON using the column
 * names in files. The session helpers at the end send visitors without a MemberName session value
 * to a login page.
 */
using System;
using System.Linq;
using System.Data;
using Library.SqlProvider;
using COMM;
using BLL;
using MODEL;
using IMODELS;

namespace Shop.Models
{
    public class MemberModels : IMEMBER
    {
        /// <summary>
        /// Column names copied from each row into the JSON output. Each must be present in
        /// tb_mc_user, or row[item] throws, and that call is outside any try block.
        /// </summary>
        public string[] files = new string[] { "ID", "UserName", "UserPwd", "Roleid", "Intro", "Logo", "UserState", "ClassId", "Mobile", "Email", "Address", "Phone", "QQ", "MSN", "Sex", "BirthDay", "ZipCode", "Fax", "Oline", "Regtime", "LastLogintime", "LastLoginIp", "Areid", "Name" };

        /// <summary>
        /// Doubles single quotes for use inside a quoted SQL literal, e.g. it's becomes it''s. A
        /// null stays null and ends up as an empty literal once concatenated.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Lets through only digits, commas and spaces, e.g. "4,9"; any other character turns the
        /// whole value into the literal NULL. Null and empty input are returned as they are.
        /// </summary>
        private static string SqlNumbers(string value)
        {
            if (string.IsNullOrEmpty(value)) return value;
            foreach (char c in value)
            {
                if ((c < '0' || c > '9') && c != ',' && c != ' ') return "NULL";
            }
            return value;
        }

        //CreateMeber方法用于创建普通用户  需要参数模型
        #region CreateMeber 方法
        public bool CreateMeber(MODEL.MMember model)
        {

            bool OK = false;
            AdoHelper HELPER = new OleDb();
            // Numeric fields such as Roleid, UserState, ClassId and Sex are inserted unquoted.
            // BirthDay and Regtime are quoted in their default ToString form, which follows the
            // current culture. Areid is always written as 0.
            string Sql = @"insert into [TB_MC_User]
           ([UserName]
           ,[UserPwd]
           ,[Roleid]
           ,[Intro]
           ,[Logo]
           ,[UserState]
           ,[ClassId]
           ,[Mobile]
           ,[Email]
           ,[Address]
           ,[Phone]
           ,[QQ]
           ,[MSN]
           ,[Sex]
           ,[BirthDay]
           ,[ZipCode]
           ,[Fax]
           ,[Regtime]
           ,[LastLogintime]
           ,[LastLoginIp]
           ,[Areid])
     values
           ('" + SqlText(model.UserName) + "'" + @"
           ,'" + SqlText(model.UserPwd) + "'" + @"
           ," + model.Roleid.ToString() + @"
           ,'" + SqlText(model.Intro) + "'" + @"
           ,'" + SqlText(model.Logo) + "'" + @"
           ," + model.UserState.ToString() + @"
           ," + model.ClassId.ToString() + @"
           ,'" + SqlText(model.Mobile) + "'" + @"
           ,'" + SqlText(model.Email) + "'" + @"
           ,'" + SqlText(model.Address) + "'" + @"
           ,'" + SqlText(model.Phone) + "'" + @"
           ,'" + SqlText(model.Qq) + "'" + @"
           ,'" + SqlText(model.Msn) + "'" + @"
           ," + model.Sex.ToString() + @"
           ,'" + model.BirthDay.ToString() + "'" + @"
           ,'" + SqlText(model.ZipCode.ToString()) + "'" + @"
           ,'" + SqlText(model.Fax.ToString()) + "'" + @"
           ,'" + model.Regtime.ToString() + "'" + @"
           ,'" + model.LastLogtime + "'" + @"
           ,'" + SqlText(model.LastLoginIp) + "'" + @"
           ,0)           
            ";

            try
            {
                // OK becomes true only when ExecuteNonQuery returns without throwing; the number
                // of affected rows is not checked.
                HELPER.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, Sql);
                OK = true;
            }
            catch (Exception ex)
            {
            }

            return OK;
        }

        #endregion
        public bool UpdateMember(MODEL.MMember model)
        {
            bool YES = false;
            // Updates the contact, profile and login fields of the row with id model.Id. Roleid
            // and Logo are not part of this statement.
            string Sql = " update  [tb_mc_user]  set qq='" + SqlText(model.Qq) + "',phone='" + SqlText(model.Phone) + "',address='" + SqlText(model.Address) + "', email='" + SqlText(model.Email)
                + "', mobile='" + SqlText(model.Mobile) + "' , classid=" + model.ClassId.ToString() + ", userstate=" + model.UserState.ToString() + ", zipcode='" + SqlText(model.ZipCode) +
                "', birthday='" + model.BirthDay.ToString() + "', sex=" + model.Sex.ToString() + ", msn='" + SqlText(model.Msn) + "', fax='" + SqlText(model.Fax) + "', username='" + SqlText(model.UserName) +
                      "',userpwd='" + SqlText(model.UserPwd) + "',intro='" + SqlText(model.Intro) + "',[name]='" + SqlText(model.Name) + "'  where id=" + model.Id.ToString();
            OleDb HELPER = new OleDb();
            try
            {
                HELPER.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, Sql);
                YES = true;
            }
            catch (Exception ex)
            {
            }
            return YES;

        }

        public bool DelMember(string id)
        {
            bool YES = false;
            // A comma list such as "4,9" deletes several members at once. Rejected input becomes
            // in (NULL) and deletes nothing.
            string Sql = " delete from [tb_mc_user] where id in (" + SqlNumbers(id) + ")";
            OleDb HELPER = new OleDb();
            try
            {
                HELPER.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, Sql);
                YES = true;
            }
            catch (Exception ex)
            {
            }
            return YES;
        }


        //CreateMemberS方法用于创建普通用户  需要参数模型
        #region CreateMemberS 方法
        public bool CreateMemberS(MODEL.MMember model)
        {

            bool OK = false;
            AdoHelper HELPER = new OleDb();
            // Uses the email address as both UserName and Email, so the address doubles as the
            // login name.
            string Sql = @"INSERT INTO [TB_MC_User]
           ([UserName]
           ,[UserPwd]
           ,[Email])
     VALUES
           ('" + SqlText(model.Email) + "'" + @"
           ,'" + SqlText(model.UserPwd) + "'" + @"
           ,'" + SqlText(model.Email) + "'" + @"
           )           
            ";

            try
            {
                HELPER.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, Sql);
                OK = true;
            }
            catch (Exception ex)
            {
            }

            return OK;
        }

        #endregion

        public bool CheckUser(MODEL.MMember model)
        {
            bool YES = false;
            // True when at least one member row matches both username and password exactly.
            string Sql = "select * from tb_mc_user where username='" + SqlText(model.UserName) + "' and userpwd='" + SqlText(model.UserPwd) + "' ";
            OleDb HELPER = new OleDb();
            DataTable dt_dd = new DataTable();
            try
            {
                dt_dd = HELPER.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, Sql).Tables[0];
            }
            catch (Exception ex)
            {
            }
            if (dt_dd.Rows.Count > 0)
            {
                YES = true;
            }
            return YES;
        }

        public bool UpdateSimgUser(MODEL.MMember model)
        {
            bool YES = false;
            string Sql = " update [tb_mc_user] set [name]='" + SqlText(model.Name) + "',zipcode='" + SqlText(model.ZipCode) + "',mobile='" + SqlText(model.Mobile) + "',address='" + SqlText(model.Address) + "' where username='" + SqlText(model.UserName) + "' ";
            OleDb HELPER = new OleDb();
            DataTable dt_dd = new DataTable();
            try
            {
                // True only when the update changed at least one row, so an unknown username gives
                // false. The row is chosen by username, not by id.
                YES = HELPER.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, Sql) > 0;
            }
            catch (Exception ex)
            {
            }
            if (dt_dd.Rows.Count > 0)
            {
                YES = true;
            }
            return YES;
        }

        public bool UpdateCenterUser(MODEL.MMember model)
        {
            bool YES = false;
            string Sql = " update [tb_mc_user] set [name]='" + SqlText(model.Name) + "',zipcode='" + SqlText(model.ZipCode) + "',mobile='" + SqlText(model.Mobile) + "',address='" + SqlText(model.Address)
                 + "',email='" + SqlText(model.Email) + "',sex=" + model.Sex.ToString() + ",phone='" + SqlText(model.Phone) + "',qq='" + SqlText(model.Qq) + "',msn='" + SqlText(model.Msn) + "' where username='" + SqlText(model.UserName) + "' ";
            OleDb HELPER = new OleDb();
            DataTable dt_dd = new DataTable();
            try
            {
                // Like UpdateSimgUser, but it also writes email, sex, phone, qq and msn, and it
                // reports success only when some row changed.
                YES = HELPER.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, Sql) > 0;
            }
            catch (Exception ex)
            {
            }
            if (dt_dd.Rows.Count > 0)
            {
                YES = true;
            }
            return YES;
        }

        public bool CheckUserEmail(string useremail)
        {
            bool YES = false;
            string Sql = "select * from [tb_mc_user] where [email]='" + SqlText(useremail) + "'";
            OleDb HELPER = new OleDb();
            DataTable dt_dd = new DataTable();
            try
            {
                dt_dd = HELPER.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, Sql).Tables[0];
            }
            catch (Exception ex)
            {
            }
            // Reversed sense: true means no member uses this email yet, so it is free to register.
            if (dt_dd.Rows.Count == 0)
            {
                YES = true;
            }
            return YES;
        }

        //该方法用于通过条件查询用户如GetuserInfoByFiter(" username= 'admin'")
        public DataTable GetuserInfoByFiter(string fiter)
        {
            OleDb HELPER = new OleDb();
            // fiter is appended after where exactly as given, so callers must supply complete,
            // already quoted SQL, as GetUserIdByName does with SqlText.
            string Sql = "  select  * from [tb_mc_user] where  " + fiter;
            DataTable dt_dd = new DataTable();
            try
            {
                dt_dd = HELPER.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, Sql).Tables[0];
            }
            catch (Exception ex)
            {
            }
            return dt_dd;
        }

        public string GetUserIdByName(string username)
        {
            string strResult = string.Empty;
            DataTable dt = new DataTable();
            dt = GetuserInfoByFiter(" username= '" + SqlText(username) + "'");
            // Reads the first matching row. If no member has this name, Rows[0] throws.
            strResult = dt.Rows[0]["id"].ToString();
            return strResult;
        }

        public bool ChangePwdAnswer(MODEL.MMember model)
        {
            bool YES = false;
            // Stores the question and its answer on the member chosen by id; both are free text
            // quoted through SqlText.
            string Sql = "update  [tb_mc_user] set UserPwdQuestion='" + SqlText(model.UserPwdQuestion) + "',UserPwdPwd='" + SqlText(model.UserPwdPwd) + "' where id=" + model.Id.ToString();
            OleDb HELPER = new OleDb();
            try
            {
                HELPER.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, Sql);
                YES = true;
            }
            catch (Exception ex)
            {
            }
            return YES;
        }

        public bool ChangeMemberInfo(MODEL.MMember model)
        {
            bool YES = false;
            // BirthDay is concatenated directly in its default string form, while the other text
            // fields go through SqlText.
            string Sql = "update  [tb_mc_user] set [name]='" + SqlText(model.Name) + "',BirthDay='" + model.BirthDay + "',address='" + SqlText(model.Address) + "',qq='" + SqlText(model.Qq) + "',email='" + SqlText(model.Email) + "',sex=" + model.Sex.ToString() + ",mobile='" + SqlText(model.Mobile) + "',phone='" + SqlText(model.Phone) + "',zipcode='" + SqlText(model.ZipCode) + "' where id=" + model.Id.ToString();
            OleDb HELPER = new OleDb();
            try
            {
                HELPER.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, Sql);
                YES = true;
            }
            catch (Exception ex)
            {
            }
            return YES;
        }

        public bool ChangePwd(MODEL.MMember model, string pwdo)
        {
            bool YES = false;
            string Sql = "update [tb_mc_user] set userpwd='" + SqlText(model.UserPwd) + "' where username='" + SqlText(model.UserName) + "' and userpwd='" + SqlText(pwdo) + "' ";
            OleDb HELPER = new OleDb();
            DataTable dtCheck = new DataTable();
            try
            {
                // Sets the new password only where both the username and the old password pwdo
                // match, so a wrong old password changes no row and gives false.
                YES = HELPER.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, Sql) > 0;
            }
            catch (Exception ex)
            {
            }
            if (!YES)
            {
                return YES = false;
            }
            // Runs only after the guarded update above changed a row, and writes the same password
            // again, this time by username alone.
            Sql = "update  [tb_mc_user] set userpwd='" + SqlText(model.UserPwd) + "' where username='" + SqlText(model.UserName) + "'";
            try
            {
                HELPER.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, Sql);
                YES = true;
            }
            catch (Exception ex)
            {
            }
            return YES;
        }

        public String AllMember(string start, string limit, string fiter)
        {
            string str = string.Empty;
            // Skip-and-take paging by id descending: start "10" with limit "5" drops the 10 newest
            // ids and returns the next 5.
            string Sql = "select top " + SqlNumbers(limit) + " * from [tb_mc_user] where id not in( select top " + SqlNumbers(start) + " id from [tb_mc_user] order by id desc ) order by id desc";
            // Only the literal string "0" uses the plain top query without the NOT IN subquery.
            if (start == "0")
            {
                Sql = " select top " + SqlNumbers(limit) + " * from [tb_mc_user] order by id desc ";
            }
            OleDb HELPER = new OleDb();
            DataTable dt = new DataTable();
            string count = "0";
            try
            {
                dt = HELPER.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, Sql).Tables[0];
                // The total covers the whole table and ignores paging; it stays "0" if either
                // query threw.
                count = HELPER.ExecuteScalar(ZenderenConfig.ConnectionStringA, CommandType.Text, "select count(*) from [tb_mc_user] ").ToString();
            }
            catch (Exception ex)
            {
            }
            JSONHelper res = new JSONHelper();
            foreach (DataRow row in dt.Rows)
            {

                foreach (var item in files)
                {
                    res.AddItem(item, row[item].ToString());//添加
                }
                res.ItemOk();
            }
            res.totlalCount = Convert.ToInt32(count);
            str = res.ToString();
            return str;
        }

        public String GetMemberInfoByid(string id)
        {
            string str = string.Empty;
            string Sql = "select * from [tb_mc_user] where id=" + SqlNumbers(id);
            OleDb HELPER = new OleDb();
            DataTable dt = new DataTable();
            try
            {
                dt = HELPER.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, Sql).Tables[0];
            }
            catch (Exception ex)
            {
            }
            FormJSONHelper res = new FormJSONHelper();
            // Reported as a success even when no member has this id, in which case the record is
            // empty.
            res.success = true;
            foreach (DataRow row in dt.Rows)
            {

                foreach (var item in files)
                {
                    res.AddItem(item, row[item].ToString());//添加
                }
                res.ItemOk();
            }
            str = res.ToString();
            return str;
        }

        public bool CreateMemberTemp(MODEL.MMember model)
        {

            bool OK = false;
            AdoHelper HELPER = new OleDb();
            // Falls back to the email as the login name when UserName is null or empty. This
            // change is also written back into the caller's model.
            if (string.IsNullOrEmpty(model.UserName)) model.UserName = model.Email;
            string Sql = @"INSERT INTO [TB_MC_User]
           ([UserName]
           ,[UserPwd]
           )
     VALUES
           ('" + SqlText(model.UserName) + "'" + @"
           ,'" + SqlText(model.UserPwd) + "'" + @"
           
           )           
            ";

            try
            {
                HELPER.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, Sql);
                OK = true;
            }
            catch (Exception ex)
            {
            }

            return OK;
        }

        //***************************短信*******************************
        //获取短信相关信息
        public void GetSmsPassInfo(ref string smspass, ref string sitepass, ref string smsRpass)
        {
            DataTable dt = new DataTable();
            DataTable dt1 = new DataTable();
            string Sql = "select * from  [tb_mc_sms] ";
            // Ordering by id descending puts id 16 in row 0 and id 5 in row 1; the reads below
            // depend on that order.
            string Sql1 = @"select * from [tb_mc_config] where id=5 or id=16 order by id desc";
            OleDb HELPER = new OleDb();
            try
            {
                dt = HELPER.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, Sql).Tables[0];
                dt1 = HELPER.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, Sql1).Tables[0];
            }
            catch (Exception ex)
            {
            }
            // Needs at least one row in tb_mc_sms and both config rows, otherwise the indexing
            // throws. That indexing happens outside the try, so a failed query also ends in an
            // exception here.
            smsRpass = dt.Rows[0]["smspass"].ToString();
            smspass = dt1.Rows[0]["value"].ToString();
            sitepass = dt1.Rows[1]["value"].ToString();
        }

        public bool SetSmsPass(string smsRpass)
        {
            bool YES = false;
            // Has no where clause, so every row of tb_mc_sms gets the new value; true when at
            // least one row changed.
            string Sql = "update  [tb_mc_sms] set smspass='" + SqlText(smsRpass) + "'";
            OleDb HELPER = new OleDb();
            DataTable dt_dd = new DataTable();
            try
            {
                YES = HELPER.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, Sql) > 0;
            }
            catch (Exception ex)
            {
            }
            return YES;
        }

        public void SendMsg(string smspass, string smsrpass, string sitepass, string MobileNo, string Smscontent, ref string Rcontent)
        {
            // The phone number, the three pass values and the message text are placed into the
            // query string exactly as given.
            string smsUrl = "http://www.smsgateway.example/content/webservices/sms.ashx?no=" + MobileNo + "&x_passo=" + smsrpass + "&x_pass=" + smspass + "&x_content=" +
                Smscontent + "&x_sitepass=" + sitepass;
            using (System.Net.WebClient web = new System.Net.WebClient())
            {
                // Makes a blocking HTTP GET and hands the gateway's response body back to the
                // caller through Rcontent.
                Rcontent = web.DownloadString(smsUrl);
            }
        }
        //***********************************************************
        public string GetFav(string userid)
        {
            string strFav = string.Empty;
            string Sql = "select fav from  [tb_mc_fav] where userid=" + SqlNumbers(userid);
            OleDb HELPER = new OleDb();
            DataTable dt_dd = new DataTable();
            try
            {
                dt_dd = HELPER.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, Sql).Tables[0];
            }
            catch (Exception ex)
            {
            }
            // No row, or a failed query, gives an empty string.
            if (dt_dd.Rows.Count == 0) return strFav;

            strFav = dt_dd.Rows[0]["fav"].ToString();
            return strFav;
        }

        public bool SetFav(string userid, string fav)
        {
            bool YES = false;
            string strFav = string.Empty;
            string Sql = "select fav from  [tb_mc_fav] where userid=" + SqlNumbers(userid);
            OleDb HELPER = new OleDb();
            DataTable dt_dd = new DataTable();
            try
            {
                dt_dd = HELPER.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, Sql).Tables[0];
            }
            catch (Exception ex)
            {
            }
            // Picks an update when this user already has a favourites row and an insert otherwise.
            // Either way the stored value is "," + fav, e.g. fav "12" is stored as ",12".
            if (dt_dd.Rows.Count > 0)
            {
                strFav = "," + fav;
                Sql = " update [tb_mc_fav] set fav='" + SqlText(strFav) + "' where userid=" + SqlNumbers(userid);
            }
            else
            {
                strFav = "," + fav;
                Sql = " insert into [tb_mc_fav] ( userid,fav) values(" + SqlNumbers(userid) + ",'" + SqlText(strFav) + "')";
            }
            try
            {
                // Runs the update or insert through ExecuteDataset; YES becomes true as long as no
                // exception is thrown.
                HELPER.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, Sql);
                YES = true;
            }
            catch (Exception ex)
            {
            }
            return YES;
        }

        /// <summary>
        /// The signed-in member's name (the WebForms pages' guard); without one, to the login page.
        /// </summary>
        public string CheckUserId()
        {
            return SessionMemberName("/member/member_login.aspx");
        }

        /// <summary>
        /// As CheckUserId, for the checkout pages.
        /// </summary>
        public string CheckUserIdOrder()
        {
            return SessionMemberName("/order/order_login.aspx");
        }

        private static string SessionMemberName(string loginUrl)
        {
            // Relies on a current HTTP request with session state; outside a request,
            // HttpContext.Current is null.
            System.Web.HttpContext context = System.Web.HttpContext.Current;
            if (context.Session["MemberName"] == null)
            {
                // Sends the visitor to loginUrl and hands the caller an empty string in place of a
                // name.
                context.Response.Redirect(loginUrl);
                return string.Empty;
            }
            return context.Session["MemberName"].ToString();
        }

    }
}

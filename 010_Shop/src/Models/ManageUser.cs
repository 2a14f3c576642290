/*
 * Reads and writes the admin account table tb_mc_admin through an OleDb helper, building each
 * statement as a SQL string. Text values go through SqlText and id or paging values go through
 * SqlNumbers before they are spliced in. Lists come back as JSON from JSONHelper, with one record
 * per row holding the columns named in _UserFiles. Single records use FormJSONHelper instead.
 * Errors from the database calls are caught and surface only as false or an empty result.
 */
using System;
using System.Linq;
using COMM;
using MODEL;
using IMODELS;
using System.Data;
using Library.SqlProvider;
using BLL;

namespace Shop.Models
{
    public class ManageUser : IManageUser
    {
        /// <summary>
        /// Column names read from each result row and used as JSON keys. Every name must exist in
        /// tb_mc_admin, or row[item] throws, and that call sits outside the try block.
        /// </summary>
        public string[] _UserFiles = new string[] { "id", "userid", "userpwd", "userName", "userState", "roleid" };

        /// <summary>
        /// Doubles each single quote so the value fits inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. A null stays null, and string concatenation turns it into an empty
        /// literal ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Passes the value through only when every character is a digit, comma or space, e.g. "3,
        /// 7". Anything else, such as "3;x", becomes the literal NULL. Null and empty are returned
        /// unchanged.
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

        /// <summary>
        /// True when at least one admin row has exactly this name and password; the comparison is
        /// made on the stored values as they are.
        /// </summary>
        public bool CheckUser(MODEL.MMUser model)
        {
            bool YES = false;
            DataTable dt = new DataTable();
            OleDb HELPER = new OleDb();
            string Sql = "select * from [tb_mc_admin] where Username='" + SqlText(model.userName) + "' and userpwd='" + SqlText(model.userPwd) +
                         "'";
            try
            {
                dt = HELPER.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, Sql).Tables[0];
            }
            catch (Exception ex)
            {
            }
            // If the query threw, dt is still the empty table created above, so the result is
            // false.
            if (dt.Rows.Count > 0)
            {
                YES = true;
            }
            return YES;
        }

        /// <summary>
        /// Builds nothing and always returns an empty string.
        /// </summary>
        public string DTree(string id)
        {
            string str = string.Empty; ;
            return str;
        }

        //获取所有用户
        public string Getinfo(string start, string limit)
        {
            string str = string.Empty;
            OleDb HELPER = new OleDb();
            // Paging newest-first by id: with start "20" and limit "10", the subquery removes the
            // 20 highest ids and the outer query takes the next 10.
            string Sql = "  select top " + SqlNumbers(limit) + " * from [tb_mc_admin] where id not in ( select top " + SqlNumbers(start) + " id from [tb_mc_admin] order by id desc ) order by id desc  ";
            // Only the exact string "0" skips the subquery; a value such as "00" still takes the
            // NOT IN path.
            if (start == "0")
            {
                Sql = "  select top " + SqlNumbers(limit) + " * from [tb_mc_admin] order by id desc";
            }
            DataTable dt = new DataTable();
            string count = "0";
            try
            {
                dt = HELPER.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, Sql).Tables[0];
                // Counts the whole table rather than the page, so the client can work out the
                // number of pages.
                count = HELPER.ExecuteScalar(ZenderenConfig.ConnectionStringA, CommandType.Text, "select count(*) from [tb_mc_admin]").ToString();
            }
            catch (Exception ex)
            {
            }
            JSONHelper res = new JSONHelper();
            foreach (DataRow row in dt.Rows)
            {
                foreach (var item in _UserFiles)
                {
                    res.AddItem(item, row[item].ToString());//添加
                }
                // Closes the record for this row, so each row becomes a separate item in the
                // output.
                res.ItemOk();
            }
            // Stays 0 when either query failed, because count keeps its initial "0".
            res.totlalCount = Convert.ToInt32(count);
            str = res.ToString();
            return str;

        }

        //添加用户
        public bool Adduser(MODEL.MAdmin model)
        {
            bool YES = false;
            // RoleId is inserted as an unquoted number, while UserState is converted to text and
            // quoted.
            string Sql = " insert into [tb_mc_admin] (userid, userpwd, userName, userState, roleid)"
                          + "values('" + SqlText(model.Userid) + "', '" + SqlText(model.UserPwd) + "', '" + SqlText(model.UserName) + "', '" + SqlText(model.UserState.ToString()) + "', " + model.RoleId.ToString() + ") ";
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

        public String GetUserinfoById(string id)
        {
            string str = string.Empty;
            DataTable dt = new DataTable();
            string Sql = " select * from [tb_mc_admin] where id= " + SqlNumbers(id);
            OleDb HELPER = new OleDb();
            try
            {
                dt = HELPER.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, Sql).Tables[0];
            }
            catch (Exception ex)
            {
            }
            FormJSONHelper res = new FormJSONHelper();
            // Marked successful even when no row matches, in which case no fields are added.
            res.success = true;
            foreach (DataRow row in dt.Rows)
            {

                foreach (var item in _UserFiles)
                {
                    res.AddItem(item, row[item].ToString());//添加
                }
                res.ItemOk();
            }
            str = res.ToString();
            return str;
        }

        public bool EditUser(MODEL.MAdmin model)
        {
            bool YES = false;
            // Rewrites every editable column of the row whose id is model.Id; the id itself is
            // never changed.
            string Sql = " update [tb_mc_admin] set userid='" + SqlText(model.Userid) + "', userpwd='" + SqlText(model.UserPwd) + "', userName='" + SqlText(model.UserName) + "', userState='" + SqlText(model.UserState) + "', roleid=" + model.RoleId.ToString() +  "  where id=" + model.Id.ToString();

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

        public bool Deltuser(string id)
        {
            bool YES = false;
            // Accepts a comma list, so "3,7" deletes both rows. Input that SqlNumbers rejects
            // becomes in(NULL), which matches no row.
            string Sql = "delete from [tb_mc_admin] where id in(" + SqlNumbers(id) + ")";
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

    }
}

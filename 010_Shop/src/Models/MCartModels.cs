/*
 * Keeps each user's favourites as one row in tb_mc_fav. Its fav column holds a comma-separated
 * list, which AddFav writes with a trailing comma, such as "3,7,". AddFav and DelFav read that
 * row, rebuild the list as a string and write it back. UpdateFav replaces or deletes the row, and
 * GetMyFav returns it raw. Each method first requires userid to parse as a long. Database errors
 * are caught, so failures show only as false or an empty result.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Text;
using Library.SqlProvider;
using COMM;
using MODEL;
using IMODELS;
using BLL;

namespace Shop.Models
{
    public class MCartModels
    {
        /// <summary>
        /// 加入收藏
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="fav"></param>
        /// <returns></returns>
        public bool AddFav(string userid, string fav)
        {
            bool b = false;
            long id;
            // userid is concatenated unquoted into the SQL, so a value that does not parse as a
            // long returns false before any query.
            if (!long.TryParse(userid, out id))
            {
                return b;
            }
            string str = "select * from [tb_mc_fav] where userid=" +userid;
            DataTable dt = new DataTable();
            OleDb db = new OleDb();
            try
            {
                // A failed query leaves dt empty, which the next step treats as no row, so an
                // insert is issued.
                dt = db.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, str).Tables[0];
            }
            catch (Exception ex)
            {
 
            }
            string sqlInster = string.Empty;
            if (dt.Rows.Count == 0)
            {
                // For the first entry the list is just the item plus a trailing comma.
                fav = fav + ",";
                sqlInster = "insert into [tb_mc_fav] ( userid,fav)values( "+userid+",'"+ToSqlText(fav)+"' )";
            }
            else
            {
                string favStr = dt.Rows[0]["fav"].ToString();
                string[] favStrList = favStr.Split(','); ;
                StringBuilder sbr = new StringBuilder();
                // Rebuilds the list without empty pieces and without fav, then appends fav at the
                // end. "7,3," plus 7 becomes "3,7,", and plus 9 becomes "7,3,9,".
                foreach (string item in favStrList)
                {
                    if (item != fav && item != "")
                    {
                        sbr.Append(item); sbr.Append(",");
                    }
                }
                //去掉重复后加入
                sbr.Append(fav); sbr.Append(",");
                //修改状态 添加到收藏                
                 sqlInster = "update  [tb_mc_fav] set fav='" + ToSqlText(sbr.ToString()) + "' where userid= " + userid;
            }
            try
            {
                //修改状态 添加到收藏
                db.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, sqlInster);
                // true means only that the statement ran without an exception, not that a row
                // changed.
                b = true ;
            }
            catch (Exception ex)
            {

            }
            return b;

        }
        /// <summary>
        /// 移出收藏
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="fav"></param>
        /// <returns></returns>
        public bool DelFav(string userid, string fav)
        {
            bool b = false;
            long id;
            if (!long.TryParse(userid, out id))
            {
                return b;
            }
            string str = "select * from [tb_mc_fav] where userid=" +userid;
            DataTable dt = new DataTable();
            OleDb db = new OleDb();
            try
            {
                dt = db.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, str).Tables[0];
            }
            catch (Exception ex)
            {
               
            }
            string sqlInster = string.Empty;
            if (dt.Rows.Count == 0)
            {
                // With no row there is nothing to remove, so the result is false.
                return b;
            }
            string favStr = dt.Rows[0]["fav"].ToString();
            string[] favStrList = favStr.Split(','); ;
            StringBuilder sbr = new StringBuilder();
            // Drops every copy of fav: "3,7,3," minus 3 becomes "7,". Removing the last entry
            // stores an empty string instead of deleting the row.
            foreach (string item in favStrList)
            {
                if (item != fav && item != "")
                {
                    sbr.Append(item); sbr.Append(",");
                }
            }
            //修改状态 移出收藏                
             sqlInster = "update  [tb_mc_fav] set fav='" + ToSqlText(sbr.ToString()) + "' where userid= " + userid;
          
            try
            {
                //修改状态 移出收藏
                db.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, sqlInster);
                b = true ;
            }
            catch (Exception ex)
            {
                
            }
            return b;

        }


         /// <summary>
        /// 查看收藏
        /// </summary>
        public string GetMyFav(string userid)
        {
            string str = string.Empty;
            long id;
            if (!long.TryParse(userid, out id))
            {
                return str;
            }
            string sql = "select * from [tb_mc_fav] where userid=" + userid;
            DataTable dt = new DataTable();
            OleDb db = new OleDb();
            try
            {
                dt = db.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, sql).Tables[0];
            }
            catch (Exception ex)
            {
            }
            string html = string.Empty;
            if (dt.Rows.Count > 0) {
                // Returns the stored list as it is, or an empty string when there is no row or the
                // query failed.
                str = dt.Rows[0]["fav"].ToString();
            }
            return str;
        }

        /// <summary>
        /// 打折后更新收藏
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="fav"></param>
        /// <returns></returns>
        public bool UpdateFav(string userid, string fav)
        {
            bool b = false;
            long id;
            if (!long.TryParse(userid, out id))
            {
                return b;
            }
            string str = "select * from [tb_mc_fav] where userid=" + userid;
            DataTable dt = new DataTable();
            OleDb db = new OleDb();
            try
            {
                dt = db.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, str).Tables[0];
            }
            catch (Exception ex)
            {

            }
            string sqlInster = string.Empty;
          
            //空就删除
            if (string.IsNullOrEmpty(fav) || fav.Length == 0)
            {
                sqlInster = "delete from [tb_mc_fav] where userid=" + userid;
            }
            else
            {
                //修改状态 添加到收藏                
                sqlInster = "update  [tb_mc_fav] set fav='" + ToSqlText(fav) + "' where userid= " + userid;
            }
            try
            {
                //修改状态 添加到收藏
                db.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, sqlInster);
                // As in AddFav, true means only that no exception occurred. An update for a user
                // with no row still returns true.
                b = true;
            }
            catch (Exception ex)
            {

            }
            return b;

        }

        /// <summary>
        /// 转义SQL字符串
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string ToSqlText(string value)
        {
            // Doubles each single quote so the text stays inside one quoted SQL literal: it's
            // becomes it''s. Null passes through as null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}

/*
 * Stores a member's feedback as a row in tb_mc_msg through OleDb and reports whether the insert
 * went through.
 */
using System;
using Library.SqlProvider;
using COMM;
using System.Data;
using MODEL;

namespace Shop.Models
{
    public class MMsgModels
    {
        /// <summary>
        /// 添加留言
        /// </summary>
        /// <returns></returns>
        public bool AddMsg(String userid, String content)
        {
            Boolean bret = false;
            // OleDb binds ? placeholders by position, so the parameters must follow userid then
            // content. The date is inlined as DateTime.Now text.
            String strSql = "insert into [tb_mc_msg] (userid,content,addDtate) values ( ?, ? ,'"+DateTime.Now.ToString()+"'  )";
            OleDb db = new OleDb();
            try
            {
                // Any exception is swallowed and shows only as false; null content is stored as an
                // empty string.
                db.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, strSql,
                    new System.Data.OleDb.OleDbParameter("@userid", userid), new System.Data.OleDb.OleDbParameter("@content", content ?? string.Empty));
                bret = true;
            }
            catch (Exception)
            {

            }
            return bret;
        }


    }
}

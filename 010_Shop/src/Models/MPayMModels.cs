/*
 * Stores and lists payment methods in tb_mc_pay for the admin pages and for checkout. Text values
 * are quoted after their single quotes are doubled. String ids, paging numbers and id lists go
 * through ToSqlNumber, which turns anything that is not a long into NULL. AllPay and GetPayById
 * render rows as JSON through JSONHelper and FormJSONHelper, using the column names in str_files.
 * GetPayInfoByFiter and GetPayNameById return the data OrderController shows. Database errors are
 * caught, so a failure gives false, an empty table or JSON with no rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using Library.SqlProvider;
using COMM;
using MODEL;
using IMODELS;
using BLL;

namespace Shop.Models
{
    public class MPayMModels : IManagePay
    {
           /// <summary>
        /// 管理员添加加入支付方式
        /// </summary>
        /// <returns></returns>
        public bool AddPay(MPar model)
        {
            bool b = false;
            // Text columns are escaped and quoted; Flag is written unquoted, as a number.
            string str = "insert into [tb_mc_pay] (Name, PayUserName, PayPass, PayKey, PayKeyMore, Intro, Flag)values( '"
                           + ToSqlText(model.Name) + "','" + ToSqlText(model.PayUserName) + "' ,'" + ToSqlText(model.PayPass) + "' ,'" + ToSqlText(model.PayKey) + "','" + ToSqlText(model.PayKeyMore)
                           + "','" + ToSqlText(model.Intro) + "'," + model.Flag  + ")";
            OleDb db = new OleDb();
            try
            {
                db.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, str);
                // true means only that no exception was thrown.
                b = true;
            }
            catch (Exception ex)
            {
            }
            return b;
        }
        /// <summary>
        /// 修改支付方式
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdatePay(MPar model)
        {
            bool b = false;
            // Every column is overwritten from model, and model.Id selects the row.
            string str = "update [tb_mc_pay] set Name='" + ToSqlText(model.Name) + "', PayUserName='" + 
                ToSqlText(model.PayUserName) + "', PayPass='" + ToSqlText(model.PayPass) + "', PayKey='" + ToSqlText(model.PayKey) + "', PayKeyMore='" +
                ToSqlText(model.PayKeyMore) + "', Intro='" + ToSqlText(model.Intro) + "', Flag=" + model.Flag + " where id=" + model.Id;
            OleDb db = new OleDb();
            try
            {
                db.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text,str);
                b = true;
            }
            catch (Exception ex)
            {
            }
            return b;

        }

        /// <summary>
        /// 删除支付方式
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DelPay(string id)
        {
            bool b = false;
            // id may be a comma list: "3,x,5" becomes in(3,NULL,5). The NULL matches no row, so
            // only 3 and 5 are deleted.
            string str = " delete from [tb_mc_pay] where id in("+ ToSqlNumberList(id) +") ";
            OleDb db = new OleDb();
            try
            {
                db.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, str);
                b= true;
            }
            catch (Exception ex)
            {
            }

            return b; 
        }

        /// <summary>
        /// 支付方式列表
        /// </summary>
        /// <returns></returns>
        public string[] str_files = { "ID", "Name","PayUserName","PayPass","PayKey","PayKeyMore","Intro","Flag"  };

        public string AllPay(string start, string limit, string fiter)
        {
            string html = string.Empty;
            // Pages by exclusion: it takes the newest limit rows after skipping the newest start
            // rows by id. With start=20 and limit=10 it returns the 21st to 30th highest ids.
            string str = "select top " + ToSqlNumber(limit) + " * from [tb_mc_pay] where id not in( select top " + ToSqlNumber(start) + " id from [tb_mc_pay] order by id desc ) order by id desc";
            //首页不加条件
            if (start == "0")
            {
                // start "0" uses a plain top query with no subquery.
                str = " select top " + ToSqlNumber(limit) + " * from [tb_mc_pay] order by id desc ";
            }
            OleDb db = new OleDb();
            DataTable dt = new DataTable();
            string iCount = "0";
            try
            {
                dt = db.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, str).Tables[0];
                // Total row count for the pager. It stays "0" if either query fails.
                iCount = db.ExecuteScalar(ZenderenConfig.ConnectionStringA, CommandType.Text, "select count(*) from [tb_mc_pay] ").ToString();
            }
            catch (Exception ex)
            {

            }

            JSONHelper myjson = new JSONHelper();
            foreach (DataRow dr in dt.Rows)
            {
                foreach (string s in str_files)
                {
                    myjson.AddItem(s, dr[s].ToString());
                }
                myjson.ItemOk();
            }
            myjson.totlalCount = Convert.ToInt32(iCount);

            html = myjson.ToString();

            return html;


        }



        public string GetPayById(string id)
        {
            string htmlstr = string.Empty;
            string str = "select * from [tb_mc_pay] where id=" + ToSqlNumber(id);
            OleDb db = new OleDb();
            DataTable dt = new DataTable();
            try
            {
                dt = db.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, str).Tables[0];
            }
            catch (Exception ex)
            {

            }

            FormJSONHelper myjson = new FormJSONHelper();
            //加返回值
            myjson.success = true;
            foreach (DataRow dr in dt.Rows)
            {
                foreach (string s in str_files)
                {
                    myjson.AddItem(s, dr[s].ToString());
                }
                myjson.ItemOk();
            }
            htmlstr = myjson.ToString();

            return htmlstr;
        }

        /// <summary>
        /// 获取支付方式
        /// </summary>
        /// <param name="fiter"></param>
        /// <returns></returns>
        public DataTable GetPayInfoByFiter(string fiter)
        {
            DataTable dt = new DataTable();
            OleDb db = new OleDb();
            // fiter is appended as the whole WHERE condition, so callers pass complete SQL such as
            // "1=1" or " id= 5".
            string str = "  select  * from [tb_mc_pay] where " + fiter;
            try
            {
                dt = db.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, str).Tables[0];

            }
            catch (Exception ex)
            {
            }
            return dt;
        }

        /// <summary>
        /// 根据传入ID获取支付名
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetPayNameById(string id)
        {
            string html = string.Empty;
            DataTable dt = new DataTable();
            // A non-numeric id becomes "id= NULL", which matches no row, so the result is an empty
            // string.
            dt = GetPayInfoByFiter(" id= "+ ToSqlNumber(id));
            html = dt.Rows.Count == 0 ? string.Empty : dt.Rows[0]["name"].ToString();
            return html;
        }

        /// <summary>
        /// 转义SQL字符串
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string ToSqlText(string value)
        {
            // Doubles single quotes so the text stays inside one quoted SQL literal; null passes
            // through as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 转为SQL数字
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string ToSqlNumber(string value)
        {
            long number;
            // Writes parsed numbers out again, so " 42" becomes "42"; anything else becomes the
            // SQL keyword NULL.
            return long.TryParse(value, out number) ? number.ToString() : "NULL";
        }

        /// <summary>
        /// 转为SQL数字列表
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string ToSqlNumberList(string value)
        {
            List<string> list = new List<string>();
            // A null value is treated as empty, which gives "NULL".
            foreach (string item in (value ?? string.Empty).Split(','))
            {
                list.Add(ToSqlNumber(item));
            }
            return string.Join(",", list.ToArray());
        }
    }

}

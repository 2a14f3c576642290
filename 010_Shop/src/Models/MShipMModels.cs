/*
 * Stores and reads rows of the ems table, with columns Name, Price, Intro and Flag, through the
 * OleDb helper and ZenderenConfig.ConnectionStringA. Write methods return true only if the command
 * runs without throwing, because every exception is caught. List and single-row reads return JSON
 * built from the str_files columns. GetShipByShip returns a plain DataTable for any condition and
 * serves as the base for the name and price lookups by id. Ids pass through SafeIds before
 * entering SQL text, and Name and Intro are bound as positional parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MODEL;
using IMODELS;
using COMM;
using Library.SqlProvider;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Common;
using BLL;
namespace Shop.Models
{
    /// <summary>
    /// 配送方式 父类
    /// </summary>
    public class MShipMModels : IManageShip
    {


        public bool AddShip(MEms model)
        {
            bool flag = false;
            string sql;
            OleDb ad;

            // Price and Flag are written into the SQL text in their string form, so only two ?
            // markers remain; they bind by position to Name and then Intro.
            sql = "insert into [tb_mc_Ems] ( " +
                " Name, " +
                " Price, " +
                " Intro," +
                " Flag" +
                ")values( " +
                " ?," +
                " " + model.Price + " ," +
                " ? ," +
                "  " + model.Flag + " )";

            ad = new OleDb();
            try
            {
                ad.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, sql,
                    Param("@Name", model.Name),
                    Param("@Intro", model.Intro));
                // This is set only when the insert did not throw.
                flag = true;
            }
            catch (Exception ee)
            {
            }

            return flag;
        }

        public bool UpdateShip(MEms model)
        {
            bool flag = false;
            string sql;
            OleDb ad;

            // The update uses the same split as the insert: Price and Flag go into the text, Name
            // and Intro are the two positional parameters, and the row is chosen by model.Id.
            sql = "update [tb_mc_ems] set " +
                "  Name=?," +
                " Price=" + model.Price + ", " +
                " Intro=?, " +
                " Flag=" + model.Flag + " " +
                " where id= " + model.Id.ToString() + " ";
            ad = new OleDb();
            try
            {
                ad.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, sql,
                    Param("@Name", model.Name),
                    Param("@Intro", model.Intro));
                flag = true;
            }
            catch (Exception ee)
            {
            }

            return flag;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DelShip(string id)
        {
            bool flag = false;

            // SafeIds keeps only integer ids from a comma list; if none remain, the "in()" clause
            // fails and false is returned.
            string sql = " delete from [tb_mc_ems] where id in(" + SafeIds(id) + ") ";

            OleDb ad = new OleDb();

            try
            {
                ad.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, sql);
                flag = true;
            }
            catch (Exception ee)
            {
            }

            return flag;
        }

        /// <summary>
        /// 获取所有
        /// </summary>
        /// <param name="start"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        public string AllShip(string start, string limit, string fiter)
        {
            string str_json = string.Empty;

            // Rows come newest first. Start "0" with limit "15" takes the branch below and returns
            // the 15 highest ids, while start "15" excludes those 15 ids and returns the next 15.
            string sql = "select top " + SafeIds(limit) + " * from [tb_mc_ems] where id not in( select top " + SafeIds(start) + " id from [tb_mc_ems] order by id desc ) order by id desc";
            if (start == "0")
            {
                sql = " select top " + SafeIds(limit) + " * from [tb_mc_ems] order by id desc ";
            }
            OleDb ad = new OleDb();
            DataTable dtable = new DataTable();
            // This remains "0" if either query throws, which gives totlalCount 0 and an empty
            // list.
            string limits = "0";
            try
            {
                dtable = ad.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, sql).Tables[0];
                limits = ad.ExecuteScalar(ZenderenConfig.ConnectionStringA, CommandType.Text, "select count(*) from [tb_mc_ems] ").ToString();
            }
            catch (Exception ee)
            {
            }

            JSONHelper json = new JSONHelper();

            foreach (DataRow dr in dtable.Rows)
            {
                foreach (string str in str_files)
                {
                    json.AddItem(str, dr[str].ToString());
                }
                json.ItemOk();
            }
            json.totlalCount = Convert.ToInt32(limits);

            str_json = json.ToString();

            return str_json;
        }
        /// <summary>
        /// 根据ID获取所有
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetShipById(string id)
        {
            string str_json = string.Empty;

            string sql = "select * from [tb_mc_ems] where id=" + SafeIds(id);

            OleDb ad = new OleDb();

            DataTable dtable = new DataTable();

            try
            {
                dtable = ad.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, sql).Tables[0];
            }
            catch (Exception ee)
            {
            }

            FormJSONHelper json = new FormJSONHelper();
            // success is true even if no row matched or the query failed.
            json.success = true;

            foreach (DataRow dr in dtable.Rows)
            {
                foreach (string str in str_files)
                {
                    json.AddItem(str, dr[str].ToString());
                }
                json.ItemOk();
            }
            str_json = json.ToString();


            return str_json;
        }
        /// <summary>
        ///  根据条件获取
        /// </summary>
        /// <param name="fiter"></param>
        /// <returns></returns>
        public DataTable GetShipByShip(string fiter)
        {
            DataTable dtable = new DataTable();
            OleDb ad = new OleDb();

            // fiter is the whole WHERE condition; an empty string leaves "where " with nothing
            // after it, so the query throws and an empty table is returned.
            string sql = "  select  * from [tb_mc_ems] where " + fiter;

            try
            {

                dtable = ad.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, sql).Tables[0];
            }
            catch (Exception ee)
            {
            }

            return dtable;
        }

        /// <summary>
        /// 根据ID获取配送方式名称
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetShipNameByid(string id)
        {
            string str_sname = string.Empty;
            DataTable dtable = new DataTable();
            // The id is reduced by SafeIds and must match an existing row, because Rows[0] is read
            // without checking the row count.
            dtable = GetShipByShip(" id=" + SafeIds(id));
            str_sname = dtable.Rows[0]["name"].ToString();
            return str_sname;
        }

        /// <summary>
        /// 根据ID获取配送方式价格
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetShipPriceByid(string id)
        {
            string str_sprice = string.Empty;
            DataTable dtable = new DataTable();
            dtable = GetShipByShip(" id=" + SafeIds(id));
            // The price is returned as the column's string form rather than as a number, under the
            // same existing-row requirement as GetShipNameByid.
            str_sprice = dtable.Rows[0]["price"].ToString();
            return str_sprice;
        }

        /// <summary>
        /// 只保留整数ID
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private static string SafeIds(string ids)
        {
            List<string> list = new List<string>();
            // Null is treated as empty, and each trimmed part that parses as an int is kept, so
            // "2, b ,6" becomes "2,6".
            foreach (string part in (ids ?? string.Empty).Split(','))
            {
                int value;
                if (int.TryParse(part.Trim(), out value))
                {
                    list.Add(value.ToString());
                }
            }
            return string.Join(",", list.ToArray());
        }

        private static OleDbParameter Param(string name, string value)
        {
            // A null value is bound as an empty string.
            return new OleDbParameter(name, value ?? string.Empty);
        }

        /// <summary>
        /// Keys and column names used by AllShip and GetShipById, in output order; each must exist
        /// in the query result.
        /// </summary>
        public string[] str_files = new string[] { "ID", "Name", "Price", "Intro", "Flag" };
    }
}

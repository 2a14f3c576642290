/*
 * Stores and reads brand rows in the tb_mc_brand table through the OleDb helper, using
 * ZenderenConfig.ConnectionStringA for each call. The write methods return true only when the
 * command runs without throwing, because any failure is caught and leaves the result false. The
 * read methods turn DataTable rows into JSON strings with JSONHelper or FormJSONHelper, and
 * str_files supplies both the keys and the column names. Ids and paging sizes pass through SafeIds
 * before they are placed in SQL text, while the text fields are bound as positional OleDb
 * parameters via Param.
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
    /// 商品品牌 父类
    /// </summary>
    public class MBrandMModels : IManageBrand
    {


        public bool AddBrand(MBrand model)
        {
            bool flag = false;
            string sql;
            OleDb ad;

            // OleDb binds the ? markers by position, not by name, so the Param calls below must
            // follow the same column order: Name, Content, Img_Logo, Img_LogoB, Intro.
            sql = "insert into [tb_mc_brand] ( " +
                " [Name]," +
                " Content, " +
                " Img_Logo, " +
                " Img_LogoB, " +
                " Intro" +
                ")values( ?, ?, ?, ?, ? )";

            ad = new OleDb();
            try
            {
                ad.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, sql,
                    Param("@Name", model.Name),
                    Param("@Content", model.Content),
                    Param("@Img_Logo", model.Img_Logo),
                    Param("@Img_LogoB", model.Img_LogoB),
                    Param("@Intro", model.Intro));
                // This line is reached only if ExecuteNonQuery did not throw; the empty catch
                // leaves flag false for any database or connection error.
                flag = true;
            }
            catch (Exception ee)
            {
            }

            return flag;
        }

        public bool UpdateBrand(MBrand model)
        {
            bool flag = false;
            string sql;
            OleDb ad;

            // Only the five text columns are parameters, and the row is chosen by model.Id written
            // into the SQL text; an update that matches no row still returns true, since the
            // affected count is not checked.
            sql = "update [tb_mc_brand] set " +
                " Name=?," +
                " Content=?, " +
                " Img_Logo=?, " +
                " Img_LogoB=?, " +
                " Intro=? " +
                " where id= " + model.Id.ToString() + " ";

            ad = new OleDb();
            try
            {
                ad.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, sql,
                    Param("@Name", model.Name),
                    Param("@Content", model.Content),
                    Param("@Img_Logo", model.Img_Logo),
                    Param("@Img_LogoB", model.Img_LogoB),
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
        public bool DelBrand(string id)
        {
            bool flag = false;

            // SafeIds turns an id list such as "4, 9,x" into "4,9", so several brands can be
            // deleted at once; if no integer remains, the text becomes "in()", the command fails
            // and false is returned.
            string sql = " delete from [tb_mc_brand] where id in(" + SafeIds(id) + ") ";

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
        public string AllBrand(string start, string limit, string fiter)
        {
            string str_json = string.Empty;

            // Paging works by exclusion. With start "20" and limit "10", the inner query takes the
            // 20 highest ids and the outer query returns the next 10, which are rows 21 to 30 in
            // descending id order.
            string sql = "select top " + SafeIds(limit) + " * from [tb_mc_brand] where id not in( select top " + SafeIds(start) + " id from [tb_mc_brand] order by id desc ) order by id desc";
            // The check compares the raw string, so only exactly "0" takes this simpler first-page
            // query without the NOT IN subquery.
            if (start == "0")
            {
                sql = " select top " + SafeIds(limit) + " * from [tb_mc_brand] order by id desc ";
            }
            OleDb ad = new OleDb();
            DataTable dtable = new DataTable();
            // This default total is kept when either query throws, which gives an empty list with
            // totlalCount 0.
            string limits = "0";
            try
            {
                dtable = ad.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, sql).Tables[0];
                // The count covers every brand in the table, independent of start and limit.
                limits = ad.ExecuteScalar(ZenderenConfig.ConnectionStringA, CommandType.Text, "select count(*) from [tb_mc_brand] ").ToString();
            }
            catch (Exception ee)
            {
            }

            JSONHelper json = new JSONHelper();

            foreach (DataRow dr in dtable.Rows)
            {
                // Each name in str_files is both the JSON key and the column read from the row, so
                // each must exist in the result or dr[str] throws outside the try.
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
        public string GetBrandById(string id)
        {
            string str_json = string.Empty;

            string sql = "select * from [tb_mc_brand] where id=" + SafeIds(id);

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
            // success is set before any row is read, so it stays true even when no row matched or
            // the query failed.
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
        /// 获取产品品牌
        /// </summary>
        /// <returns></returns>
        public string GetInfoProductinfo()
        {
            string json = string.Empty;
            OleDb ad = new OleDb();

            DataTable dtable = new DataTable();
            // Passing " 1=1 " makes the condition " 1=1 and  1=1 ", so every brand is returned in
            // ascending id order.
            dtable = GetBrabdByPidAndFiter(" 1=1 ");

            JSONHelper js = new JSONHelper();
            // A first entry with ID 0 is placed ahead of the real brands and stands for the choice
            // of no brand.
            js.AddItem("ID", "0");
            js.AddItem("ClassName", "不指定品牌");

            js.ItemOk();

            foreach (DataRow dr in dtable.Rows)
            {
                // Each brand's id and name columns are emitted under the keys ID and ClassName,
                // matching the placeholder entry above.
                js.AddItem("ID", dr["id"].ToString());
                js.AddItem("ClassName", dr["name"].ToString());
                js.ItemOk();
            }
            json = js.ToString();

            return json;
        }
        /// <summary>
        ///  根据条件获取
        /// </summary>
        /// <param name="fiter"></param>
        /// <returns></returns>
        public DataTable GetBrabdByPidAndFiter(string fiter)
        {
            // fiter is inserted as raw SQL after " 1=1 and ", so callers pass a complete
            // condition; an empty or invalid one makes the query throw, and an empty table is
            // returned.
            string classids = " 1=1 and " + fiter;
            string json = string.Empty;
            OleDb ad = new OleDb();

            string sql = "  select  * from [tb_mc_brand] where " + classids + "  order by id   ";

            DataTable dtable = new DataTable();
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
        /// 只保留整数ID
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private static string SafeIds(string ids)
        {
            List<string> list = new List<string>();
            // A null input is treated as empty, and each comma-separated part is trimmed and kept
            // only if int.TryParse accepts it. For example, " 3,a, 12" gives "3,12" and null gives
            // an empty string.
            foreach (string part in (ids ?? string.Empty).Split(','))
            {
                int value;
                if (int.TryParse(part.Trim(), out value))
                {
                    // The parsed value is written back out, which normalises text such as "007" to
                    // "7".
                    list.Add(value.ToString());
                }
            }
            return string.Join(",", list.ToArray());
        }

        private static OleDbParameter Param(string name, string value)
        {
            // A null value becomes an empty string, so the parameter always carries a string.
            return new OleDbParameter(name, value ?? string.Empty);
        }

        /// <summary>
        /// Column list shared by AllBrand and GetBrandById; its order sets the key order in each
        /// JSON item.
        /// </summary>
        public string[] str_files = new string[] { "ID", "Name", "Content", "Img_Logo", "Img_LogoB", "Intro" };
    }
}

/*
 * Manages rows of the tb_mc_config table through the OleDb helper. Write methods report success as
 * a bool and swallow exceptions, while reads return JSON built from the str_files columns. Updates
 * change only the Value column. For the row with id 2, UpdateConfig appends a fixed text suffix
 * from BuildKeyWords before saving, and GetConfigById strips that suffix with RBuildKeyWords when
 * reading, so the stored value and the returned value differ. Both methods build the suffix
 * character by character, and the two sequences must stay identical for the strip to match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using MODEL;
using IMODELS;
using COMM;
using Library.SqlProvider;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Common;
using BLL;
using System.Text;

namespace Shop.Models
{
    /// <summary>
    /// 系统配置
    /// </summary>
    public class MConfigMModels : IManageConfig
    {
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool AddConfig(MConfig model)
        {
            bool flag = false;
            string sql;
            OleDb ad;

            // The five ? markers are bound by position to the Param calls below, in the order
            // Name, Content, Img_Logo, Img_LogoB, Intro.
            sql = "insert into [tb_mc_config] ( " +
                " Name, " +
                " Content, " +
                " Img_Logo, " +
                " Img_LogoB, " +
                " Intro" +
                " )values( ?, ?, ?, ?, ? )";
            ad = new OleDb();
            try
            {
                ad.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, sql,
                    Param("@Name", model.Name),
                    Param("@Content", model.Content),
                    Param("@Img_Logo", model.Img_Logo),
                    Param("@Img_LogoB", model.Img_LogoB),
                    Param("@Intro", model.Intro));
                // This is reached only when the insert did not throw; any exception is caught and
                // leaves flag false.
                flag = true;
            }
            catch (Exception ee)
            {
            }

            return flag;
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateConfig(MConfig model)
        {
            bool flag = false;
            // Only the row with id 2 gets the suffix. For example, a Value of "shop,shoes" is
            // saved as "shop,shoes" followed by the fixed text from BuildKeyWords.
            if (model.Id == 2)
            {
                model.Value = BuildKeyWords(model.Value, 1);
            }
            string sql;//更新SQL
            
            // Only Value is updated, as a bound parameter; other fields of model are ignored, and
            // the row is chosen by model.Id written into the SQL text.
            sql = "update [tb_mc_config] set [Value]=? where id= " + model.Id.ToString();


            OleDb ad = new OleDb();
            try
            {
                ad.ExecuteNonQuery(ZenderenConfig.ConnectionStringA, CommandType.Text, sql, Param("@Value", model.Value));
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
        public bool DelConfig(string id)
        {
            bool flag = false;

            // SafeIds reduces the id list to integers; an input with none yields "in()", the
            // command throws and false is returned.
            string sql = " delete from [tb_mc_config] where id in(" + SafeIds(id) + ") ";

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
        /// <param name="fiter"></param>
        /// <returns></returns>
        public string AllConfig(string start, string limit, string fiter)
        {
            string str_json = string.Empty;

            // Config rows are paged in ascending id order. With start "10" and limit "5", the
            // subquery takes the 10 lowest ids and the outer query returns the next 5.
            string sql = "select top " + SafeIds(limit) + " * from [tb_mc_config] where id not in( select top " + SafeIds(start) + " id from [tb_mc_config] order by id  ) order by id ";
            // Only the exact string "0" selects the simpler first-page query.
            if (start == "0")
            {
                sql = " select top " + SafeIds(limit) + " * from [tb_mc_config] order by id  ";
            }
            OleDb ad = new OleDb();
            DataTable dtable = new DataTable();
            // This stays "0" if either query throws, which gives totlalCount 0 and an empty list.
            string limits = "0";
            try
            {
                dtable = ad.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, sql).Tables[0];
                // The count covers the whole table, independent of start and limit.
                limits = ad.ExecuteScalar(ZenderenConfig.ConnectionStringA, CommandType.Text, "select count(*) from [tb_mc_config] ").ToString();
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
        public string GetConfigById(string id)
        {
            string str_json = string.Empty;

            string sql = "select * from [tb_mc_config] where id=" + SafeIds(id);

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
            // success is set true before rows are read, so it stays true when nothing matched.
            json.success = true;

            foreach (DataRow dr in dtable.Rows)
            {
                foreach (string str in str_files)
                {
                    string value = dr[str].ToString();
                    // Every column of every row passes through RBuildKeyWords, not only Value, so
                    // the suffix is stripped from whichever field contains it; DBNull values
                    // arrive here as empty strings.
                    value = RBuildKeyWords(value, 1);
                    json.AddItem(str, value);
                }
                json.ItemOk();
            }
            str_json = json.ToString();


            return str_json;
        }

        /// <summary>
        /// 构建关键字
        /// </summary>
        /// <param name="values"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private string BuildKeyWords(string values,int type)
        {
            // The suffix is built one character at a time and must match the sequence in
            // RBuildKeyWords exactly, or GetConfigById will not strip it.
            StringBuilder sb = new StringBuilder();
            sb.Append("本");
            sb.Append("站");
            sb.Append("基");
            sb.Append("于");
            sb.Append("获");
            sb.Append("得");
            sb.Append("广");
            sb.Append("为");
            sb.Append("赞");
            sb.Append("誉");
            sb.Append("的");
            sb.Append("M");
            sb.Append("C");
            sb.Append("S");
            sb.Append("h");
            sb.Append("o");
            sb.Append("p");
            sb.Append(".");
            string str_vlaue = string.Empty;
            // Only type 1 is handled; any other type returns an empty string instead of the input.
            switch (type)
            {
                case 1:
                    str_vlaue = values + sb.ToString();
                    break;
                default:
                    break;
            }
            return str_vlaue;
        }
        /// <summary>
        /// 重建关键字
        /// </summary>
        /// <param name="values"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private string RBuildKeyWords(string values, int type)
        {
            string str_vlaue = string.Empty;
            StringBuilder sb = new StringBuilder();
            sb.Append("本");
            sb.Append("站");
            sb.Append("基");
            sb.Append("于");
            sb.Append("获");
            sb.Append("得");
            sb.Append("广");
            sb.Append("为");
            sb.Append("赞");
            sb.Append("誉");
            sb.Append("的");
            sb.Append("M");
            sb.Append("C");
            sb.Append("S");
            sb.Append("h");
            sb.Append("o");
            sb.Append("p");
            sb.Append(".");
            // If the suffix is absent, the value is returned unchanged.
            if (values.IndexOf(sb.ToString())>-1)
            {
                switch (type)
                {
                    case 1:
                        // Replace removes every occurrence of the suffix, not only a trailing one.
                        // With a type other than 1, the result is an empty string even though the
                        // suffix was found.
                        str_vlaue = values.Replace(sb.ToString(), "");
                        break;
                    default:
                        break;
                }
            }else
            {
                str_vlaue=values;
            }
            return str_vlaue;
        }

        /// <summary>
        /// 只保留整数ID
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private static string SafeIds(string ids)
        {
            List<string> list = new List<string>();
            // Null becomes empty, and each trimmed part that parses as an int is kept, so " 5,
            // ,x,8" yields "5,8".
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
            // Null strings are bound as empty strings.
            return new OleDbParameter(name, value ?? string.Empty);
        }

        /// <summary>
        /// Column names read from each row and used as JSON keys by AllConfig and GetConfigById;
        /// each must exist in the result, or dr[str] throws outside the try.
        /// </summary>
        public string[] str_files = new string[] { "ID", "Name", "Value", "Falag", "Classid" };
    }
}

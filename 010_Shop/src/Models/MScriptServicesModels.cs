/*
 * Produces the JSON for one level of a navigation tree. DTree reads the tb_mc_nav rows whose
 * parentid equals the given id, ordered by number descending, and emits one item per row with its
 * id, parent, title, leaf flag, icon class, number and url. A failed query leaves the blank table
 * in place, so an empty item list is serialised.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using Library.SqlProvider;
using COMM;
using IMODELS;

namespace Shop.Models
{
    public class MScriptServicesModels
    {
        #region ==  工具JS  结构HTML ==

        #region DTree
        /// <summary>
        /// DTree
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string DTree(string id)
        {
            string jsonStr = string.Empty;
            //JSON NEW
            BLL.DTreeJSONHelper json = new BLL.DTreeJSONHelper();
            // A blank table is added first so that Tables[0] exists even when the query throws.
            DataSet dataSet = new DataSet();
            dataSet.Tables.Add();

            OleDb db = new OleDb();//数据库访问
            //SQL

            string strSql = "select * from tb_mc_nav where parentid=" + SqlNumber(id) + " order by [number] desc ";

            try
            {
                dataSet = db.ExecuteDataset(ZenderenConfig.ConnectionStringA, CommandType.Text, strSql);
            }
            catch (Exception)
            {


            }


            foreach (DataRow dr in dataSet.Tables[0].Rows)
            {

                json.AddItem("id", dr["id"].ToString());
                json.AddItem("parentid", dr["parentid"].ToString());
                json.AddItem("text", dr["title"].ToString());
                json.AddItem("leaf", dr["leaf"].ToString());
                json.AddItem("iconCls", dr["iconCls"].ToString());
                json.AddItem("number", dr["number"].ToString());
                json.AddItem("url", dr["url"].ToString());

                json.ItemOk();

            }
            jsonStr = json.ToString();

            return jsonStr;
        }
        #endregion


        #endregion

        /// <summary>
        /// SQL 数字，含其它字符时返回 0
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlNumber(string value)
        {
            // Unlike the order model's version, this one also rejects commas and spaces: "3"
            // passes, "3,4" becomes "0", and an empty value stays empty.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            foreach (char c in value)
            {
                if (c < '0' || c > '9')
                {
                    return "0";
                }
            }
            return value;
        }
    }
}

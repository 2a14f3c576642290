/*
 * Reads product rows through the shared USP_AllInfoByFiter procedure, naming TB_MC_Product in
 * @TBName, and maps each row to MODEL.MProduct. The column list and condition come from
 * COMM.DalLib.BuildRStr and BuildFStr, and FileModel replaces DBNull in each column with a fixed
 * default.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace DAL
{
    public class DProduct : IDAL.IProduct
    {
        /// <summary>
        /// 获取产品列表
        /// </summary>
        /// <param name="Rinfo"></param>
        /// <param name="Fiter"></param>
        /// <returns></returns>
        public List<MODEL.MProduct> AllClassinfoByFiter(Dictionary<string, string> Rinfo, Dictionary<string, string> Fiter)
        {
            List<MODEL.MProduct> Pro = new List<MODEL.MProduct>();
            StringBuilder sb = new StringBuilder();

            // The parameters below are declared with a size of 300, so both strings have to fit
            // that length.
            string _rfile = COMM.DalLib.BuildRStr(Rinfo);
            string _filter = COMM.DalLib.BuildFStr(Fiter);

            DataTable dt = null;
            SqlParameter[] prams = 
            { 
                new SqlParameter("@rfile",SqlDbType.VarChar,300),
                new SqlParameter("@filter",SqlDbType.VarChar,300),
                new SqlParameter("@TBName",SqlDbType.NVarChar,100)
            };
            prams[0].Value = _rfile;
            prams[1].Value = _filter;
            // The table is chosen by this constant rather than by the procedure name.
            prams[2].Value = "TB_MC_Product";
            try
            {
                dt = Library.SqlProvider.SqlServer.Instance.ExecuteDataset(COMM.ZenderenConfig.ConnectionStringDE,
                        CommandType.StoredProcedure, "USP_AllInfoByFiter",
                        prams).Tables[0];

            }
            catch (SqlException ex)
            {
                // A SqlException yields null, not an empty list, so callers must check for null
                // before iterating.
                return null;
            }
            foreach (DataRow dr in dt.Rows)
            {
                MODEL.MProduct model = new MODEL.MProduct();
                model = FileModel(dr);
                Pro.Add(model);

            }
            return Pro;
        }
        /// <summary>
        /// On DBNull each column takes a default: 0 for numbers, an empty string for text, false
        /// for ishtml and the fixed fallback timestamp below for adddate.
        /// </summary>
        private MODEL.MProduct FileModel(DataRow dr)
        {
            MODEL.MProduct model = new MODEL.MProduct();
            model.Id = Convert.IsDBNull(dr["id"]) ? 0 : int.Parse(dr["id"].ToString());
            // Converts through text, so the parse follows the current culture's date format.
            model.AddDate = Convert.IsDBNull(dr["adddate"]) ? Convert.ToDateTime("1900-01-01 01:01:01") : Convert.ToDateTime(dr["adddate"].ToString());
            model.Brand = Convert.IsDBNull(dr["brand"]) ? 0 : int.Parse(dr["brand"].ToString());
            model.BuyCount = Convert.IsDBNull(dr["buycount"]) ? 0 : int.Parse(dr["buycount"].ToString());
            model.Classid = Convert.IsDBNull(dr["classid"]) ? 0 : int.Parse(dr["classid"].ToString());
            model.ClickCount = Convert.IsDBNull(dr["clickcount"]) ? 0 : int.Parse(dr["clickcount"].ToString());
            model.Content = Convert.IsDBNull(dr["content"]) ? "" : dr["content"].ToString();
            model.Img_Big = Convert.IsDBNull(dr["img_big"]) ? "" : dr["img_big"].ToString();
            model.Img_Logo = Convert.IsDBNull(dr["img_logo"]) ? "" : dr["img_logo"].ToString();
            model.Intro = Convert.IsDBNull(dr["intro"]) ? "" : dr["intro"].ToString();
            // Only the text "0" gives false; any other non-null value, such as "1", gives true.
            model.IsHtml = Convert.IsDBNull(dr["ishtml"]) ? false : dr["ishtml"].ToString() == "0"?false:true;
            model.Point = Convert.IsDBNull(dr["point"]) ? (decimal)0 : Convert.ToDecimal(dr["point"].ToString());
            model.Price = Convert.IsDBNull(dr["price"]) ? (decimal)0 : Convert.ToDecimal(dr["price"].ToString());
            model.ProductName = Convert.IsDBNull(dr["productname"]) ? "" : dr["productname"].ToString();
            model.State = Convert.IsDBNull(dr["state"]) ? 0 : int.Parse(dr["state"].ToString());
            model.Stock = Convert.IsDBNull(dr["stock"]) ? 0 : int.Parse(dr["stock"].ToString());
            model.Url = Convert.IsDBNull(dr["url"]) ? "" : dr["url"].ToString();
            // username is parsed as an integer, so when not DBNull the column must hold integer
            // text or int.Parse throws a FormatException.
            model.UserName = Convert.IsDBNull(dr["username"]) ? 0 : int.Parse(dr["username"].ToString());
            return model;
        }

    }
}

/*
 * Maps category records (MClassInfo) to and from SQL Server stored procedures through
 * SqlServer.Instance, using the connection string ZenderenConfig.ConnectionStringDE. Insert,
 * update and delete build typed parameter arrays from the model and report the outcome as an id
 * string or a bool. A SqlException is turned into that failure value rather than passed on. The
 * two list methods join caller-supplied column names and filter fragments into text for a
 * procedure, then convert each returned row through FillModel. No state is kept between calls, so
 * the methods can be used in any order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using IDAL;
using COMM;
using Library.SqlProvider;
using MODEL;

namespace DAL
{
    /// <summary>
    /// Holds no fields; each method builds its own parameters and makes one procedure call.
    /// </summary>
    public class DClassInfo : IClassInfo
    {
        /// <summary>
        /// 增加分类
        /// </summary>
        /// <param name="classinfo"></param>
        /// <returns></returns>
        public string InsertClassInfo(MClassInfo classinfo)
        {
            string OutInfo = string.Empty;
            int id;
            // Values are assigned by array index below, so this order must match those
            // assignments; @retvalue sits at index 7, between @Intro and @Orderid.
            SqlParameter[] Parameters ={ 
                new SqlParameter("@ClassName",SqlDbType.VarChar,100),
                new SqlParameter("@ParentId",SqlDbType.Int,4),
                new SqlParameter("@Depth",SqlDbType.Int,4),
                new SqlParameter("@RootId",SqlDbType.Int,4),
                new SqlParameter("@Readme", SqlDbType.VarChar, 100),
                new SqlParameter("@Child", SqlDbType.Int, 4),
                new SqlParameter("@Intro", SqlDbType.VarChar, 500),
                new SqlParameter("@retvalue",SqlDbType.VarChar,100),
                new SqlParameter("@Orderid",SqlDbType.Int,4)
            };
            Parameters[0].Value = classinfo.ClassName;
            Parameters[1].Value = classinfo.ParentId;
            Parameters[2].Value = classinfo.Depth;
            Parameters[3].Value = classinfo.RootId;
            Parameters[4].Value = classinfo.Readme;
            Parameters[5].Value = classinfo.Child;
            Parameters[6].Value = classinfo.Intro;
            // @retvalue is not sent; it receives the procedure's RETURN value, which is read after
            // execution as the new category id.
            Parameters[7].Direction = ParameterDirection.ReturnValue;
            Parameters[8].Value = classinfo.OrderId;

            try
            {
                SqlServer.Instance.ExecuteNonQuery(ZenderenConfig.ConnectionStringDE, "USP_InsertClass", Parameters);
                // A non-numeric return value would raise FormatException, and the catch below
                // handles only SqlException.
                id = int.Parse(Parameters[7].Value.ToString());
            }
            catch (SqlException e)
            {
                // The caller receives the string "-1" when the procedure raises a SQL error.
                id = -1;
            }
            return id.ToString();
        }

        /// <summary>
        /// 更新分类
        /// </summary>
        /// <param name="classinfo"></param>
        /// <returns></returns>
        public bool UpdateClassInfo(MClassInfo classinfo)
        {
            bool Result = false;
            // Same layout as the insert array, but with no return slot; @id at index 8 selects the
            // row to update.
            SqlParameter[] Parameters ={ 
                new SqlParameter("@ClassName",SqlDbType.VarChar,100),
                new SqlParameter("@ParentId",SqlDbType.Int,4),
                new SqlParameter("@Depth",SqlDbType.Int,4),
                new SqlParameter("@RootId",SqlDbType.Int,4),
                new SqlParameter("@Readme", SqlDbType.VarChar, 100),
                new SqlParameter("@Child", SqlDbType.Int, 4),
                new SqlParameter("@Intro", SqlDbType.VarChar, 500),
                new SqlParameter("@Orderid",SqlDbType.Int,4),
                new SqlParameter("@id",SqlDbType.Int,4)
            };
            Parameters[0].Value = classinfo.ClassName;
            Parameters[1].Value = classinfo.ParentId;
            Parameters[2].Value = classinfo.Depth;
            Parameters[3].Value = classinfo.RootId;
            Parameters[4].Value = classinfo.Readme;
            Parameters[5].Value = classinfo.Child;
            Parameters[6].Value = classinfo.Intro;
            Parameters[7].Value = classinfo.OrderId;
            Parameters[8].Value = classinfo.ID;
            try
            {
                SqlServer.Instance.ExecuteNonQuery(ZenderenConfig.ConnectionStringDE, "USP_UpdateClass", Parameters);
                // True only means the procedure ran without a SqlException; the number of rows
                // affected is not checked.
                Result = true;
            }
            catch(SqlException e)
            {
 
            }
            return Result;
        }

        /// <summary>
        /// 删除分类（若目录非空则分类信息不能删除)
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DelClassinfo(int id)
        {
            bool Result = false;
            SqlParameter[] Parameters ={
                                           new SqlParameter("@id",SqlDbType.Int,4)
                                       };
            Parameters[0].Value = id;
            try
            {
                // Result becomes true whenever the procedure completes without a SqlException, so
                // a refusal not raised as a SQL error still returns true.
                SqlServer.Instance.ExecuteNonQuery(ZenderenConfig.ConnectionStringDE, "USP_DelClass", Parameters);
                Result = true;
            }
            catch (SqlException e)
            {
            
            }
            return Result;
        }

        /// <summary>
        /// 获取所有有效的分类记录
        /// </summary>
        /// <param name="Rinfo">要返回的分类列 </param>
        /// <param name="fiter">过滤条件</param>
        /// <param name="OutInfo">其他输出数据如总页数，记录数等</param>
        /// <returns>分类信息集合，可为空</returns>
        public List<MClassInfo> AllClassInfo(Dictionary<string, string> Rinfo, Dictionary<string, string> fiter, ref Dictionary<string, string> OutInfo)
        {
            DataTable dt = null;
            List<MClassInfo> cla = null;
            cla = new List<MClassInfo>();
            Dictionary<string, string> resultinfo = new Dictionary<string, string>();
            StringBuilder sb = new StringBuilder();
            StringBuilder sb2 = new StringBuilder();
            // Only the dictionary values are used, and they are comma-joined, e.g. {a:"ID",
            // b:"ClassName"} gives "ID,ClassName," before trimming.
            foreach (string s in Rinfo.Keys)
            {
                sb.Append(Rinfo[s].ToString());
                sb.Append(",");
            }
           
            // Drops the trailing comma; an empty Rinfo makes this Substring(0, -1), which throws
            // ArgumentOutOfRangeException.
            string RNames = sb.ToString().Substring(0, sb.Length-1);
            foreach (string f in fiter.Keys)
            {
                // "page" holds the page number, not a condition. Every other value gets an " and "
                // prefix, e.g. {page:"2", d:"Depth=1"} gives " and Depth=1", and only "page" gives
                // an empty string.
                if (f != "page")
                {
                    sb2.Append(" and ");
                    sb2.Append(fiter[f].ToString());
                }
             }

            string strConditions = sb2.ToString();
           
            SqlParameter[] Parameters ={
                                           new SqlParameter("@fldName",SqlDbType.NVarChar,500),
                                           new SqlParameter("@page",SqlDbType.Int,4),
                                           new SqlParameter("@strCondition",SqlDbType.NVarChar,1000),
                                           new SqlParameter("@pageCount",SqlDbType.Int,4),
                                           new SqlParameter("@Counts",SqlDbType.Int,4),
                                           new SqlParameter("@sql_s",SqlDbType.VarChar,1000)
                                       };
            Parameters[0].Value = RNames;
            // fiter must contain "page" with integer text; otherwise KeyNotFoundException or
            // FormatException is thrown, outside the try block.
            Parameters[1].Value = int.Parse(fiter["page"]);
            Parameters[2].Value = strConditions;
            // @pageCount, @Counts and @sql_s are all outputs, but only the first two are copied
            // into the result dictionary.
            Parameters[3].Direction = ParameterDirection.Output;
            Parameters[4].Direction = ParameterDirection.Output;
            Parameters[5].Direction = ParameterDirection.Output;
            try
            {
                DataSet ds = SqlServer.Instance.ExecuteDataset(ZenderenConfig.ConnectionStringDE, "USP_AllClass", Parameters);
                dt = ds.Tables[0];
                resultinfo.Add("pageCount", Parameters[3].Value.ToString());
                resultinfo.Add("Counts", Parameters[4].Value.ToString());
            }
            catch (SqlException e)
            {
                // On a SQL error the method returns null and leaves the caller's OutInfo
                // unchanged.
                return null;
            }
            foreach (DataRow MyRow in dt.Rows)
            {
                MClassInfo model = new MClassInfo();
                model = FillModel(MyRow);
                cla.Add(model);
            }
            // OutInfo is replaced by a new dictionary holding "pageCount" and "Counts" as strings,
            // not merged into the caller's one.
            OutInfo = resultinfo;
            return cla;

        }

        /// <summary>
        /// 根据过滤器获取所有分类信息
        /// </summary>
        /// <param name="Rinfo">要显示的数据列 </param>
        /// <param name="Fiter">过滤条件 </param>
        /// <returns></returns>
        public List<MClassInfo> AllClassinfoByFiter(Dictionary<string, string> Rinfo, Dictionary<string, string> Fiter)
        {
            List<MClassInfo> cla = new List<MClassInfo>();   
            StringBuilder sb = new StringBuilder();
            string rfile = string.Empty;
            string filter = string.Empty;
            StringBuilder sb2 = new StringBuilder();
            DataTable dt = null;
            foreach (string s in Rinfo.Keys)
            {
                sb.Append(Rinfo[s]);
                sb.Append(",");
            }
            rfile = sb.ToString();
            rfile = rfile.Substring(0, rfile.Length - 1);
            // Unlike AllClassInfo, no key is skipped here, so a "page" entry would also become a
            // condition; an empty Fiter gives an empty filter string.
            foreach (string f in Fiter.Keys)
            {
                sb2.Append(" and ");
                sb2.Append(Fiter[f]);
            }
            filter = sb2.ToString();
            SqlParameter[] Parameters ={
                                           new SqlParameter("@rfile",SqlDbType.VarChar,4000),
                                           new SqlParameter("@filter",SqlDbType.VarChar,4000)
                                       };
            Parameters[0].Value = rfile;
            Parameters[1].Value = filter;
            try
            {
                // This uses the overload that takes an explicit CommandType.StoredProcedure,
                // whereas the other calls pass only the procedure name.
                dt = SqlServer.Instance.ExecuteDataset(ZenderenConfig.ConnectionStringDE, CommandType.StoredProcedure, "USP_AllClassByFiter", Parameters).Tables[0];
            }
            catch (SqlException e)
            {
                return null;
            }
            // An empty table yields an empty list, so null from this method means a SqlException
            // occurred.
            foreach (DataRow MyRow in dt.Rows)
            {
                MClassInfo model = new MClassInfo();
                model = FillModel(MyRow);
                cla.Add(model);
            }
            return cla;
         }

        #region 填充数据

        /// <summary>
        /// 从表格中读取数据数据
        /// </summary>
        /// <param name="m_dr">表格中的一行数据集</param>
        private MClassInfo FillModel(DataRow m_dr)
        {
            MClassInfo model = null;
            model = new MClassInfo();
            // Every listed column must exist in the row. For the integer columns, a DBNull turns
            // into an empty string that Convert.ToInt32 rejects with FormatException. Text columns
            // simply become "" when null.
            model.ID = Convert.ToInt32(m_dr["ID"].ToString());
            model.Child = Convert.ToInt32(m_dr["Child"].ToString());
            model.ClassName = m_dr["ClassName"].ToString();
            model.Depth = Convert.ToInt32(m_dr["Depth"].ToString());
            model.Intro = m_dr["Intro"].ToString();
            model.OrderId = Convert.ToInt32(m_dr["OrderId"].ToString());
            model.ParentId = Convert.ToInt32(m_dr["ParentId"].ToString());
            model.Readme = m_dr["Readme"].ToString();
            model.RootId = Convert.ToInt32(m_dr["RootId"].ToString());
            return model;

        }

        /// <summary>
        /// 从表格中读取数据数据
        /// </summary>
        /// <param name="m_dt">表格数据集 </param>
        private List<MClassInfo> FillModel(DataTable m_dt)
        {
            // Runs the same row-by-row conversion the list methods do inline, returning an empty
            // list for a table with no rows.
            List<MClassInfo> cla = new List<MClassInfo>();
            foreach (DataRow MyRow in m_dt.Rows)
            {
                MClassInfo model = new MClassInfo();
                model = FillModel(MyRow);
                cla.Add(model);
            }
            return cla;
        }

        #endregion 

    }
}

/*
 * Maps administrator records between MODEL.MAdmin objects and SQL Server stored procedures on the
 * ZenderenConfig.ConnectionStringDE connection. Insert, update and delete each fill a fixed
 * parameter array and run one procedure. The two list methods join dictionary values into a column
 * list and an " and "-prefixed condition string, pass both to a procedure, and turn each returned
 * row into a model through FillModel. Every method catches SqlException and returns an empty
 * string, false or null in its place.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;

namespace DAL
{
    public class DAdmin : IDAL.IAdmin
    {
        /// <summary>
        /// The five names match the columns FillModel reads from each row, apart from letter case.
        /// </summary>
        public string[] _Files = new string[] { "Id", "Userid", "UserName", "UserState", "Roleid" };

        /// <summary>
        /// 添加管理员
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string InsertAdmin(MODEL.MAdmin model)
        {
            // Stays empty when the call raises a SqlException, so callers get an empty string
            // instead of an exception.
            string retValue = string.Empty;
            SqlParameter[] prams =
            {
                new SqlParameter("@Userid",SqlDbType.VarChar,50),
                new SqlParameter("@UserName",SqlDbType.VarChar,50),
                new SqlParameter("@UserState",SqlDbType.Int),
                new SqlParameter("@Roleid",SqlDbType.Int),
                new SqlParameter("@retvalue",SqlDbType.Int)
            };
            prams[0].Value = model.Userid;
            prams[1].Value = model.UserName;
            // UserState is converted through its text, so it must hold integer text such as "1";
            // other text makes int.Parse throw a FormatException, which the SqlException catch
            // does not handle.
            prams[2].Value = int.Parse(model.UserState.ToString());
            prams[3].Value = model.RoleId;
            // USP_InsertAdmin fills @retvalue, and it is read only after ExecuteNonQuery has
            // returned.
            prams[4].Direction = ParameterDirection.Output;

            try
            {
                Library.SqlProvider.SqlServer.Instance.ExecuteNonQuery(COMM.ZenderenConfig.ConnectionStringDE,
                    CommandType.StoredProcedure, "USP_InsertAdmin", prams);
                retValue = prams[4].Value.ToString();
            }
            catch (SqlException ex)
            {

            }
            return retValue;
        }
        /// <summary>
        /// 修改管理员
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateAdmin(MODEL.MAdmin model)
        {
            // Becomes true whenever the procedure runs without a SqlException; the affected-row
            // count is not checked, so true does not show that a row with model.Id existed.
            bool flag = false;
            SqlParameter[] prams =
            {
                new SqlParameter("@Userid",SqlDbType.VarChar,50),
                new SqlParameter("@UserName",SqlDbType.VarChar,50),
                new SqlParameter("@UserState",SqlDbType.Int),
                new SqlParameter("@Roleid",SqlDbType.Int),
                new SqlParameter("@Id",SqlDbType.Int)
            };
            prams[0].Value = model.Userid;
            prams[1].Value = model.UserName;
            prams[2].Value = int.Parse(model.UserState.ToString());
            prams[3].Value = model.RoleId;
            prams[4].Value = model.Id;

            try
            {
                Library.SqlProvider.SqlServer.Instance.ExecuteNonQuery(COMM.ZenderenConfig.ConnectionStringDE,
                    CommandType.StoredProcedure, "USP_UpdateAdmin", prams);
                flag = true;
            }
            catch (SqlException ex)
            {
                
            }
            return flag;
        }
        /// <summary>
        /// 删除管理员
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DeleteAdmin(string id)
        {

            // As in UpdateAdmin, true means only that USP_DelAdmin ran without a SqlException.
            bool flag = false;
            SqlParameter[] prams =
            {
                new SqlParameter("@id",SqlDbType.Int)
            };
            // The id string goes into an Int parameter as is, so it has to hold integer text.
            prams[0].Value = id;
            try
            {
                Library.SqlProvider.SqlServer.Instance.ExecuteNonQuery(COMM.ZenderenConfig.ConnectionStringDE,
                    CommandType.StoredProcedure, "USP_DelAdmin", prams);
                flag = true;
            }
            catch (SqlException ex)
            {

            }
            return flag;
        }
        /// <summary>
        /// 按分页获取管理员
        /// </summary>
        /// <param name="Rinfo"></param>
        /// <param name="Fiter"></param>
        /// <param name="OutInfo"></param>
        /// <returns></returns>
        public List<MODEL.MAdmin> AllAdmin(Dictionary<string, string> Rinfo, Dictionary<string, string> Fiter, ref Dictionary<string, string> OutInfo)
        {
            List<MODEL.MAdmin> adminL = new List<MODEL.MAdmin>();
            DataTable dt = null;
            Dictionary<string, string> dicOut = new Dictionary<string, string>();

            StringBuilder sb_rfile = new StringBuilder();
            StringBuilder sb_filter = new StringBuilder();

            // Joins every Rinfo value, ignoring keys, into a comma-separated column list. Example:
            // values Id and UserName give "Id,UserName,", cut to "Id,UserName" below.
            foreach (var key in Rinfo.Keys)
            {
                sb_rfile.Append(Rinfo[key].ToString());
                sb_rfile.Append(",");
            }
            string _rfile = sb_rfile.ToString();
            // Rinfo must hold at least one entry; with an empty string, Length - 1 is -1 and
            // Substring throws.
            _rfile = _rfile.Substring(0, _rfile.Length - 1);

            // Each Fiter entry except page is a ready SQL condition prefixed with " and ".
            // Example: {page: "2", s: "UserState=1"} gives " and UserState=1" and page 2.
            foreach (var key in Fiter.Keys)
            {
                if (key != "page")
                {
                    sb_filter.Append(" and ");
                    sb_filter.Append(Fiter[key].ToString());
                }
            }
            string _filter = sb_filter.ToString();
            SqlParameter[] prams = 
            {
                new SqlParameter("@fldName",SqlDbType.NVarChar,500),    //返回查询的字段
                new SqlParameter("@page",SqlDbType.Int),                //当前页
                new SqlParameter("@strCondition",SqlDbType.NVarChar,1000),      //Where条件 注意传递的时候加 and 
                new SqlParameter("@pageCount",SqlDbType.Int),           //返回总页数
                new SqlParameter("@Counts",SqlDbType.Int)               //数据库记录数
            };
            prams[0].Value = _rfile;
            // Fiter must contain a page entry with integer text, or the indexer or int.Parse
            // throws.
            prams[1].Value = int.Parse(Fiter["page"]);
            prams[2].Value = _filter;
            prams[3].Direction = ParameterDirection.Output;
            prams[4].Direction = ParameterDirection.Output;
            try
            {
                DataSet data = Library.SqlProvider.SqlServer.Instance.ExecuteDataset(COMM.ZenderenConfig.ConnectionStringDE,
                    "USP_AllAdmin", prams);
                dt = data.Tables[0];
                dicOut.Add("pageCount", prams[3].Value.ToString());
                dicOut.Add("Counts", prams[4].Value.ToString());
            }
            catch (SqlException ex)
            {
                // On a SqlException, null is returned and OutInfo keeps the value the caller
                // passed.
                return null;
            }
            foreach (DataRow dr in dt.Rows)
            {
                MODEL.MAdmin model = new MODEL.MAdmin();
                model = FillModel(dr);
                adminL.Add(model);
            }
            // OutInfo is replaced only on success, holding the keys pageCount and Counts as text.
            OutInfo = dicOut;
            return adminL;
        }
        /// <summary>
        /// 条件查询管理员
        /// </summary>
        /// <param name="Rinfo"></param>
        /// <param name="Fiter"></param>
        /// <returns></returns>
        public List<MODEL.MAdmin> AllAdminByFiter(Dictionary<string, string> Rinfo, Dictionary<string, string> Fiter)
        {
            List<MODEL.MAdmin> adminL = new List<MODEL.MAdmin>();

            StringBuilder sb_rfile = new StringBuilder();
            string _rfile = string.Empty;

            string _filter = string.Empty;
            StringBuilder sb_filter = new StringBuilder();
            DataTable dt = null;
            foreach (var key in Rinfo.Keys)
            {
                sb_rfile.Append(Rinfo[key]);
                sb_rfile.Append(",");
            }
            _rfile = sb_rfile.ToString();
            _rfile = _rfile.Substring(0, _rfile.Length - 1);

            // Unlike AllAdmin, no key is skipped: a page entry would be appended as a condition
            // too.
            foreach (var key in Fiter.Keys)
            {
                sb_filter.Append(" and " );
                sb_filter.Append( Fiter[key] );
            }
            _filter = sb_filter.ToString();
            SqlParameter[] prams = 
            {
                new SqlParameter("@rfile",SqlDbType.VarChar,4000),
                new SqlParameter("@filter",SqlDbType.VarChar,4000)
            };
            prams[0].Value = _rfile;
            prams[1].Value = _filter;
            try
            {
                dt = Library.SqlProvider.SqlServer.Instance.ExecuteDataset(COMM.ZenderenConfig.ConnectionStringDE,
                    CommandType.StoredProcedure, "USP_AllAdminByFiter",
                    prams).Tables[0];
            }
            catch (SqlException ex)
            {
                return null;
            }
            foreach (DataRow dr in dt.Rows)
            {
                MODEL.MAdmin model = new MODEL.MAdmin();
                model = FillModel(dr);
                adminL.Add(model);
            }
            return adminL;
        }

        /// <summary>
        /// A DBNull in id or Roleid turns into empty text, and int.Parse then throws a
        /// FormatException; DBNull in the string columns becomes an empty string.
        /// </summary>
        private MODEL.MAdmin FillModel(DataRow dr)
        {
            MODEL.MAdmin model = new MODEL.MAdmin();
            model.Id = int.Parse(dr["id"].ToString());
            model.RoleId = int.Parse(dr["Roleid"].ToString());
            model.Userid = dr["userid"].ToString();
            model.UserName = dr["UserName"].ToString();
            model.UserState = dr["UserState"].ToString();
            return model;
        }

    }
}

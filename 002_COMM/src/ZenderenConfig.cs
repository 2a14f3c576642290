/*
 * Supplies database connection strings as static properties that are built anew on each read: a
 * Jet OLE DB string for a file under App_Data, and a SQL Server string with pool limits.
 */
using System.Web;

namespace COMM
{
    /// <summary>
    /// 数据访问接口辅助类
    /// </summary>
    public class ZenderenConfig
    {
        /// <summary>
        /// 获取连接字符串
        /// </summary>
        public static string ConnectionString
        {
            get
            {
                return "";
            }
        }

        public static string ConnectionStringA
        {
            get
            {
                // The file path is resolved through the current HTTP request, so this needs an
                // active web request; outside one, HttpContext.Current is null.
                return "PROVIDER=Microsoft.Jet.OLEDB.4.0;DATA Source=" + HttpContext.Current.Server.MapPath("/App_Data/mcshop.mdb");
            }
        }

        /// <summary>
        /// 获取MS SQLSERVER2000连接字符串
        /// </summary>
        public static string ConnectionStringDE
        {
            get
            {
                // The pool settings keep between 1 and 20 pooled connections for this connection
                // string.
                return "Data Source=127.0.0.1;Initial Catalog=test4;user id=sa;password=YOUR_PASSWORD;min pool size=1;max pool size=20;";
            }
        }
    }
}

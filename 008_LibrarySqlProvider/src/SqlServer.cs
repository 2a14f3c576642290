/*
 * Runs the AdoHelper operations against SQL Server by handing it SqlConnection objects. One shared
 * instance is offered for callers.
 */
using System.Data;
using System.Data.SqlClient;

namespace Library.SqlProvider
{
    /// <summary>
    /// MS SQL Server 操作
    /// </summary>
    public class SqlServer : AdoHelper
    {
        /// <summary>
        /// Created once when the type is initialised. AdoHelper keeps no per-call fields, so every
        /// call can share it.
        /// </summary>
        private static readonly SqlServer instance = new SqlServer();

        public static SqlServer Instance
        {
            get { return instance; }
        }

        protected override IDbConnection GetConnection(string connectionString)
        {
            return new SqlConnection(connectionString);
        }
    }
}

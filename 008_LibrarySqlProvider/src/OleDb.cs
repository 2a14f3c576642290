using System.Data;
using System.Data.OleDb;

namespace Library.SqlProvider
{
    /// <summary>
    /// Access (Jet OLE DB) 操作
    /// </summary>
    public class OleDb : AdoHelper
    {
        protected override IDbConnection GetConnection(string connectionString)
        {
            return new OleDbConnection(connectionString);
        }
    }
}

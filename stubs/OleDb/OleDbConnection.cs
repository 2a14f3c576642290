// Stand-in for the Jet OLE DB provider (Mono has no working System.Data.OleDb): opens the
// connection string's "Data Source" file as an SQLite database and hands on to Mono.Data.Sqlite.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Jet 连接: "PROVIDER=Microsoft.Jet.OLEDB.4.0;DATA Source=/path/mcshop.mdb" opens /path/mcshop.mdb
    /// as an SQLite file. The file must exist, as with Jet.
    /// </summary>
    internal class OleDbConnection : IDbConnection
    {
        private string connectionString;
        private SqliteConnection sqlite;

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value;
                DbConnectionStringBuilder jet = new DbConnectionStringBuilder();
                jet.ConnectionString = value ?? string.Empty;
                object path;
                jet.TryGetValue("Data Source", out path);
                SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
                builder.DataSource = path == null ? string.Empty : path.ToString();
                builder.FailIfMissing = true;
                sqlite = new SqliteConnection(builder.ConnectionString);
            }
        }

        internal SqliteConnection Sqlite
        {
            get { return sqlite; }
        }

        public int ConnectionTimeout
        {
            get { return sqlite.ConnectionTimeout; }
        }

        public string Database
        {
            get { return sqlite.Database; }
        }

        public ConnectionState State
        {
            get { return sqlite.State; }
        }

        public void Open()
        {
            sqlite.Open();
        }

        public void Close()
        {
            sqlite.Close();
        }

        public IDbTransaction BeginTransaction()
        {
            return sqlite.BeginTransaction();
        }

        public IDbTransaction BeginTransaction(IsolationLevel il)
        {
            return sqlite.BeginTransaction(il);
        }

        public void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        public IDbCommand CreateCommand()
        {
            return new OleDbCommand(this);
        }

        public void Dispose()
        {
            sqlite.Dispose();
        }
    }
}

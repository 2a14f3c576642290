/*
 * Provider-neutral base for running a command on a fresh connection. A subclass supplies only the
 * unopened connection. Each public method opens it, builds a command through CreateCommand, runs
 * it, and lets the using block close the connection before returning. One set of overloads takes
 * IDataParameter arrays and an explicit command type. The other takes bare objects and always runs
 * a stored procedure. Datasets are built by Fill straight from a data reader, so only System.Data
 * interfaces are involved.
 */
using System.Data;

namespace Library.SqlProvider
{
    /// <summary>
    /// 数据库操作基类: each call opens its own connection, puts the caller's own parameter objects
    /// on the command (so output and return values come back to the caller) and closes it again.
    /// </summary>
    public abstract class AdoHelper
    {
        /// <summary>
        /// Must return a new, unopened connection for the string. The caller opens it and disposes
        /// it.
        /// </summary>
        protected abstract IDbConnection GetConnection(string connectionString);

        /// <summary>
        /// Adds each parameter object as-is, so the provider's parameter collection decides which
        /// object types it accepts. A null array adds nothing.
        /// </summary>
        private IDbCommand CreateCommand(IDbConnection connection, CommandType commandType, string commandText, object[] parameters)
        {
            IDbCommand command = connection.CreateCommand();
            command.CommandType = commandType;
            command.CommandText = commandText;
            if (parameters != null)
            {
                foreach (object p in parameters)
                {
                    command.Parameters.Add(p);
                }
            }
            return command;
        }

        /// <summary>
        /// This is the only virtual member, so a subclass can change just this overload.
        /// </summary>
        public virtual int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, params IDataParameter[] commandParameters)
        {
            using (IDbConnection connection = GetConnection(connectionString))
            {
                connection.Open();
                // The command runs while the connection is open. The affected-row count is taken
                // before the using block disposes the connection.
                return CreateCommand(connection, commandType, commandText, commandParameters).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs the stored procedure with the given parameter objects.
        /// </summary>
        public int ExecuteNonQuery(string connectionString, string spName, params object[] commandParameters)
        {
            using (IDbConnection connection = GetConnection(connectionString))
            {
                connection.Open();
                return CreateCommand(connection, CommandType.StoredProcedure, spName, commandParameters).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The command runs and the reader is fully drained inside the using block, so the DataSet
        /// returned is detached and still usable after the connection is closed.
        /// </summary>
        public DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, params IDataParameter[] commandParameters)
        {
            using (IDbConnection connection = GetConnection(connectionString))
            {
                connection.Open();
                return Fill(CreateCommand(connection, commandType, commandText, commandParameters));
            }
        }

        /// <summary>
        /// Runs the stored procedure with the given parameter objects.
        /// </summary>
        public DataSet ExecuteDataset(string connectionString, string spName, params object[] commandParameters)
        {
            using (IDbConnection connection = GetConnection(connectionString))
            {
                connection.Open();
                return Fill(CreateCommand(connection, CommandType.StoredProcedure, spName, commandParameters));
            }
        }

        /// <summary>
        /// There is no parameter overload, so any values must be written into commandText. The
        /// result is the first column of the first row, or null when there are no rows.
        /// </summary>
        public object ExecuteScalar(string connectionString, CommandType commandType, string commandText)
        {
            using (IDbConnection connection = GetConnection(connectionString))
            {
                connection.Open();
                return CreateCommand(connection, commandType, commandText, null).ExecuteScalar();
            }
        }

        /// <summary>
        /// One table per result set that has columns; a statement with no result set (an UPDATE)
        /// gives a DataSet with no tables.
        /// </summary>
        private static DataSet Fill(IDbCommand command)
        {
            // Tables are added only for result sets that return columns, so a batch of an UPDATE
            // followed by a SELECT yields a single table.
            DataSet ds = new DataSet();
            using (IDataReader reader = command.ExecuteReader())
            {
                do
                {
                    // Inside a do-while, continue jumps to the while condition, so NextResult
                    // still moves on to the next result set.
                    if (reader.FieldCount == 0)
                    {
                        continue;
                    }
                    // Names follow the data-adapter pattern: the first table is "Table", then
                    // "Table1", "Table2". For example, a third result set with columns, after two
                    // tables, becomes "Table2".
                    DataTable table = new DataTable("Table" + (ds.Tables.Count == 0 ? "" : ds.Tables.Count.ToString()));
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        string name = reader.GetName(i);
                        // A repeated column name gets its ordinal appended. For example, two
                        // columns named id at ordinals 0 and 3 become "id" and "id3".
                        table.Columns.Add(table.Columns.Contains(name) ? name + i : name, reader.GetFieldType(i));
                    }
                    // One buffer is reused for every row. Rows.Add copies the values into the new
                    // row, so reusing it does not overwrite earlier rows.
                    object[] values = new object[reader.FieldCount];
                    while (reader.Read())
                    {
                        // GetValues fills the buffer in column order. Database nulls arrive as
                        // DBNull.Value and stay that way in the table.
                        reader.GetValues(values);
                        table.Rows.Add(values);
                    }
                    ds.Tables.Add(table);
                } while (reader.NextResult());
            }
            return ds;
        }
    }
}

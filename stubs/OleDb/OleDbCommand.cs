// Stand-in for the Jet OLE DB provider (Mono has no working System.Data.OleDb): rewrites the
// Jet SQL this shop sends (TOP N, positional ? markers) for SQLite and hands on to Mono.Data.Sqlite.
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Jet 命令: text commands only. "select top N ..." becomes "select ... limit N" (also in
    /// sub-queries), and the i-th ? outside quotes and brackets becomes @pi, bound to Parameters[i].
    /// </summary>
    internal class OleDbCommand : IDbCommand
    {
        private static readonly Regex SelectTop = new Regex(@"\Gselect\s+top\s+(\w+)", RegexOptions.IgnoreCase);

        private OleDbConnection connection;
        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand(OleDbConnection connection)
        {
            this.connection = connection;
            CommandType = CommandType.Text;
            UpdatedRowSource = UpdateRowSource.None;
        }

        public string CommandText { get; set; }
        public int CommandTimeout { get; set; }
        public CommandType CommandType { get; set; }
        public IDbTransaction Transaction { get; set; }
        public UpdateRowSource UpdatedRowSource { get; set; }

        public IDbConnection Connection
        {
            get { return connection; }
            set { connection = (OleDbConnection)value; }
        }

        public IDataParameterCollection Parameters
        {
            get { return parameters; }
        }

        public IDbDataParameter CreateParameter()
        {
            throw new NotSupportedException("Use new OleDbParameter(name, value).");
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = ToSqlite())
            {
                return command.ExecuteNonQuery();
            }
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand command = ToSqlite())
            {
                return command.ExecuteScalar();
            }
        }

        public IDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        public IDataReader ExecuteReader(CommandBehavior behavior)
        {
            return ToSqlite().ExecuteReader(behavior);
        }

        public void Prepare()
        {
        }

        public void Cancel()
        {
        }

        public void Dispose()
        {
        }

        private SqliteCommand ToSqlite()
        {
            if (CommandType != CommandType.Text)
            {
                throw new NotSupportedException("Jet stand-in: only CommandType.Text.");
            }
            SqliteCommand command = connection.Sqlite.CreateCommand();
            command.CommandText = ToSqliteText(CommandText ?? string.Empty);
            command.Transaction = Transaction as SqliteTransaction;
            for (int i = 0; i < parameters.Count; i++)
            {
                object value = ((IDataParameter)parameters[i]).Value;
                command.Parameters.Add(new SqliteParameter("@p" + i, value ?? DBNull.Value));
            }
            return command;
        }

        /// <summary>
        /// Jet SQL to SQLite: each "select top N" drops "top N" and gets " limit N" at the end of its
        /// own level (before the ")" that closes its sub-query, or at the end of the text);
        /// each ? becomes @p0, @p1, ... Text in '...', "..." and [...] is copied as it is.
        /// </summary>
        internal static string ToSqliteText(string sql)
        {
            StringBuilder sb = new StringBuilder(sql.Length + 16);
            List<string> limits = new List<string>();
            limits.Add(null);
            int marker = 0;
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'' || c == '"' || c == '[')
                {
                    int end = sql.IndexOf(c == '[' ? ']' : c, i + 1);
                    end = end < 0 ? sql.Length - 1 : end;
                    sb.Append(sql, i, end - i + 1);
                    i = end;
                }
                else if (c == '?')
                {
                    sb.Append("@p").Append(marker++);
                }
                else if (c == '(')
                {
                    limits.Add(null);
                    sb.Append(c);
                }
                else if (c == ')' && limits.Count > 1)
                {
                    AppendLimit(sb, limits);
                    sb.Append(c);
                }
                else
                {
                    Match top = (c == 's' || c == 'S') && (i == 0 || !IsWordChar(sql[i - 1])) ? SelectTop.Match(sql, i) : null;
                    if (top != null && top.Success)
                    {
                        sb.Append(sql, i, 6);
                        limits[limits.Count - 1] = top.Groups[1].Value;
                        i += top.Length - 1;
                    }
                    else
                    {
                        sb.Append(c);
                    }
                }
            }
            while (limits.Count > 0)
            {
                AppendLimit(sb, limits);
            }
            return sb.ToString();
        }

        private static void AppendLimit(StringBuilder sb, List<string> limits)
        {
            string limit = limits[limits.Count - 1];
            limits.RemoveAt(limits.Count - 1);
            if (limit != null)
            {
                sb.Append(" limit ").Append(limit);
            }
        }

        private static bool IsWordChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_';
        }
    }
}

// Stands in for SQL Server: runs an RPC request's stored procedure calls as MariaDB procedures.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using MySqlConnector;

namespace SqlServerStandIn
{
    /// <summary>
    /// One parameter of an RPC call as the client sent it.
    /// </summary>
    internal class RpcParam
    {
        public string Name;
        public bool Output;
        public Kind Kind;
        public object Value;

        public static RpcParam Read(TdsReader r)
        {
            RpcParam p = new RpcParam();
            p.Name = r.BVarChar();
            p.Output = (r.Byte() & 0x01) != 0;
            byte type = r.Byte();
            byte[] data;
            switch (type)
            {
                case 0x26: // INTN
                case 0x68: // BITN
                case 0x6F: // DATETIMN
                    int max = r.Byte();
                    data = Nullable(r.Bytes(r.Byte()));
                    p.Kind = type == 0x26 ? (max == 8 ? Kind.Int8 : Kind.Int4) : type == 0x68 ? Kind.Bit : Kind.DateTime;
                    p.Value = data == null ? null : Fixed(type, data);
                    break;
                case 0xA7: // BIGVARCHAR
                case 0xE7: // NVARCHAR
                    r.UInt16(); // max length
                    byte[] collation = r.Bytes(5);
                    data = r.UShortBytes();
                    p.Kind = Kind.NVarChar;
                    p.Value = data == null ? null : (type == 0xE7 ? System.Text.Encoding.Unicode : Encoding(collation)).GetString(data);
                    break;
                default:
                    // Parameters of any other TDS type, such as decimal or binary, are refused
                    // here, where SQL Server would take them.
                    throw new NotSupportedException("The stand-in does not take parameters of TDS type 0x" + type.ToString("X2") + ".");
            }
            return p;
        }

        private static byte[] Nullable(byte[] data) { return data.Length == 0 ? null : data; }

        private static object Fixed(byte type, byte[] d)
        {
            switch (type)
            {
                case 0x26:
                    return d.Length == 1 ? d[0] : d.Length == 2 ? BitConverter.ToInt16(d, 0) : d.Length == 4 ? BitConverter.ToInt32(d, 0) : (object)BitConverter.ToInt64(d, 0);
                case 0x68:
                    return d[0] != 0;
                default:
                    DateTime day = new DateTime(1900, 1, 1);
                    return d.Length == 4
                        ? day.AddDays(BitConverter.ToUInt16(d, 0)).AddMinutes(BitConverter.ToUInt16(d, 2))
                        : day.AddDays(BitConverter.ToInt32(d, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(d, 4) / 0.3));
            }
        }

        private static Encoding Encoding(byte[] collation)
        {
            int lcid = collation[0] | (collation[1] << 8) | ((collation[2] & 0x0F) << 16);
            int codePage = collation[4] != 0 ? 1252 : CultureInfo.GetCultureInfo(lcid).TextInfo.ANSICodePage;
            return System.Text.Encoding.GetEncoding(codePage);
        }
    }

    /// <summary>
    /// Each RPC names a stored procedure; it runs as the MariaDB procedure of the same name, with the
    /// client's parameters matched to the procedure's by name (without '@', any case). The reply carries
    /// its result sets, the RETURNSTATUS and a RETURNVALUE token for each OUTPUT parameter; an error comes
    /// back as an ERROR token (MariaDB's error number, severity 16), so SqlClient throws SqlException.
    /// Return value convention: MariaDB procedures have no RETURN, so an OUT parameter named RETURN_VALUE
    /// (which the client does not send) gives the return status; without one it is 0.
    /// </summary>
    internal static class Procedures
    {
        private const string ReturnValueName = "RETURN_VALUE";

        public static void RunRpc(MySqlConnection db, TdsReader r, TdsWriter w)
        {
            r.Skip((int)r.UInt32() - 4); // ALL_HEADERS
            while (!r.End)
            {
                ushort nameLength = r.UInt16();
                // A call by procedure ID becomes a name such as "#10" and runs only if a MariaDB
                // procedure has that name, where SQL Server would run its built-in system
                // procedure of that ID.
                string proc = nameLength == 0xFFFF ? "#" + r.UInt16() : r.Unicode(nameLength);
                r.UInt16(); // option flags
                List<RpcParam> given = new List<RpcParam>();
                string failure = null;
                try
                {
                    while (!r.End && r.Peek != 0xFF)
                    {
                        given.Add(RpcParam.Read(r));
                    }
                }
                catch (NotSupportedException ex)
                {
                    failure = ex.Message;
                }
                ushort more = 0;
                if (!r.End && failure == null)
                {
                    r.Byte(); // batch separator
                    more = TdsWriter.DoneMore;
                }
                if (failure != null)
                {
                    w.Error(8016, failure, proc).Done(TdsWriter.DoneProcToken, TdsWriter.DoneError, 0);
                    return;
                }
                Run(db, proc, given, w, more);
            }
        }

        private static void Run(MySqlConnection db, string proc, List<RpcParam> given, TdsWriter w, ushort more)
        {
            TdsWriter reply = new TdsWriter();
            try
            {
                MySqlCommand cmd = Command(db, proc, given);
                using (MySqlDataReader reader = cmd.ExecuteReader())
                {
                    do
                    {
                        if (reader.FieldCount > 0)
                        {
                            ResultSet(reader, reply);
                        }
                    } while (reader.NextResult());
                }
                MySqlParameter status = cmd.Parameters.Contains(ReturnValueName) ? cmd.Parameters[ReturnValueName] : null;
                reply.ReturnStatus(status == null || status.Value == null || status.Value is DBNull ? 0 : Convert.ToInt32(status.Value));
                for (int i = 0; i < given.Count; i++)
                {
                    if (given[i].Output)
                    {
                        Column type = new Column { Kind = given[i].Kind };
                        object value = Column.Coerce(cmd.Parameters[Bare(given[i].Name)].Value, type.Kind);
                        type.Fit(value);
                        reply.ReturnValue(i, given[i].Name, type, value);
                    }
                }
                w.Bytes(reply.ToArray()).Done(TdsWriter.DoneProcToken, more, 0);
            }
            catch (Exception ex)
            {
                int number = ex is MySqlException ? ((MySqlException)ex).Number : ex is ProcedureException ? ((ProcedureException)ex).Number : 50000;
                w.Error(number, ex.Message, proc).Done(TdsWriter.DoneProcToken, (ushort)(more | TdsWriter.DoneError), 0);
            }
        }

        /// <summary>
        /// The CALL with the procedure's own parameter list, each taking the client's value of that name.
        /// </summary>
        private static MySqlCommand Command(MySqlConnection db, string proc, List<RpcParam> given)
        {
            MySqlCommand lookup = new MySqlCommand(
                "SELECT p.PARAMETER_NAME, p.PARAMETER_MODE FROM information_schema.ROUTINES r " +
                "LEFT JOIN information_schema.PARAMETERS p ON p.SPECIFIC_SCHEMA = r.ROUTINE_SCHEMA AND p.SPECIFIC_NAME = r.ROUTINE_NAME " +
                "WHERE r.ROUTINE_SCHEMA = DATABASE() AND r.ROUTINE_NAME = @name AND r.ROUTINE_TYPE = 'PROCEDURE' " +
                "ORDER BY p.ORDINAL_POSITION", db);
            lookup.Parameters.AddWithValue("@name", proc);
            List<string[]> declared = new List<string[]>();
            using (MySqlDataReader reader = lookup.ExecuteReader())
            {
                while (reader.Read())
                {
                    declared.Add(new[] { reader.IsDBNull(0) ? null : reader.GetString(0), reader.IsDBNull(1) ? null : reader.GetString(1) });
                }
            }
            if (declared.Count == 0)
            {
                throw new ProcedureException(2812, "Could not find stored procedure '" + proc + "'.");
            }
            MySqlCommand cmd = new MySqlCommand(proc, db);
            cmd.CommandType = CommandType.StoredProcedure;
            foreach (string[] d in declared)
            {
                if (d[0] == null)
                {
                    continue;
                }
                int index = given.FindIndex(p => string.Equals(Bare(p.Name), d[0], StringComparison.OrdinalIgnoreCase));
                // Every IN and INOUT parameter must be sent here, where SQL Server lets the client
                // leave out a parameter with a declared default.
                if (index < 0 && d[1] != "OUT")
                {
                    throw new ProcedureException(201, "Procedure or function '" + proc + "' expects parameter '@" + d[0] + "', which was not supplied.");
                }
                MySqlParameter mp = new MySqlParameter(d[0], index < 0 || given[index].Value == null ? DBNull.Value : given[index].Value);
                mp.Direction = d[1] == "IN" ? ParameterDirection.Input : d[1] == "OUT" ? ParameterDirection.Output : ParameterDirection.InputOutput;
                cmd.Parameters.Add(mp);
            }
            foreach (RpcParam p in given)
            {
                if (!cmd.Parameters.Contains(Bare(p.Name)) || string.Equals(Bare(p.Name), ReturnValueName, StringComparison.OrdinalIgnoreCase))
                {
                    throw new ProcedureException(8145, p.Name + " is not a parameter for procedure " + proc + ".");
                }
            }
            return cmd;
        }

        private static string Bare(string name) { return name.TrimStart('@'); }

        /// <summary>
        /// One result set: read whole, so that each column's type fits all its values, then written as
        /// COLMETADATA, ROWs and DONEINPROC.
        /// </summary>
        private static void ResultSet(MySqlDataReader reader, TdsWriter w)
        {
            Column[] columns = new Column[reader.FieldCount];
            for (int i = 0; i < columns.Length; i++)
            {
                columns[i] = new Column { Name = reader.GetName(i), Kind = Column.KindOf(reader.GetFieldType(i)) };
            }
            List<object[]> rows = new List<object[]>();
            while (reader.Read())
            {
                object[] row = new object[columns.Length];
                for (int i = 0; i < columns.Length; i++)
                {
                    row[i] = Column.Coerce(reader.IsDBNull(i) ? null : reader.GetValue(i), columns[i].Kind);
                    columns[i].Fit(row[i]);
                }
                rows.Add(row);
            }
            w.ColMetadata(columns);
            foreach (object[] row in rows)
            {
                w.Row(columns, row);
            }
            // Rows reach the client only after the whole result set has been read, unlike SQL
            // Server, which streams them.
            w.Done(TdsWriter.DoneInProcToken, TdsWriter.DoneMore | TdsWriter.DoneCount, (ulong)rows.Count);
        }
    }

    /// <summary>
    /// A call SQL Server would refuse before running it (no such procedure or parameter).
    /// </summary>
    internal class ProcedureException : Exception
    {
        public readonly int Number;

        public ProcedureException(int number, string message) : base(message)
        {
            Number = number;
        }
    }
}

// Stands in for SQL Server: reading and writing the TDS 7.4 pieces the stand-in uses.
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>
    /// Reads a TDS message (little-endian numbers, UCS-2 names).
    /// </summary>
    internal class TdsReader
    {
        private readonly byte[] _buf;
        private int _pos;

        public TdsReader(byte[] buf)
        {
            _buf = buf;
        }

        public bool End { get { return _pos >= _buf.Length; } }
        public byte Peek { get { return _buf[_pos]; } }

        public byte Byte() { return _buf[_pos++]; }
        public ushort UInt16() { ushort v = BitConverter.ToUInt16(_buf, _pos); _pos += 2; return v; }
        public uint UInt32() { uint v = BitConverter.ToUInt32(_buf, _pos); _pos += 4; return v; }

        public byte[] Bytes(int count)
        {
            byte[] v = new byte[count];
            Buffer.BlockCopy(_buf, _pos, v, 0, count);
            _pos += count;
            return v;
        }

        public void Skip(int count) { _pos += count; }
        public string Unicode(int chars) { return Encoding.Unicode.GetString(Bytes(chars * 2)); }
        public string BVarChar() { return Unicode(Byte()); }
        public string StringAt(int offset, int chars) { return Encoding.Unicode.GetString(_buf, offset, chars * 2); }

        /// <summary>USHORT-length bytes, null for 0xFFFF.</summary>
        public byte[] UShortBytes()
        {
            ushort len = UInt16();
            return len == 0xFFFF ? null : Bytes(len);
        }

    }

    /// <summary>
    /// How a value travels back: the nullable TDS type it is written as.
    /// </summary>
    internal enum Kind { Bit, Int4, Int8, Decimal, DateTime, NVarChar }

    /// <summary>
    /// A result column or a returned parameter: name and TDS type.
    /// </summary>
    internal class Column
    {
        public string Name;
        public Kind Kind;
        public byte Scale;

        public static Kind KindOf(Type t)
        {
            if (t == typeof(bool)) return Kind.Bit;
            if (t == typeof(sbyte) || t == typeof(byte) || t == typeof(short) || t == typeof(ushort) || t == typeof(int)) return Kind.Int4;
            if (t == typeof(uint) || t == typeof(long) || t == typeof(ulong)) return Kind.Int8;
            if (t == typeof(decimal)) return Kind.Decimal;
            if (t == typeof(DateTime)) return Kind.DateTime;
            // Types with no kind here, such as float, double or Guid, go back as NVARCHAR text,
            // where SQL Server would send them as their own types.
            return Kind.NVarChar;
        }

        /// <summary>The value as the CLR type its kind writes; null for SQL NULL.</summary>
        public static object Coerce(object v, Kind kind)
        {
            if (v == null || v is DBNull) return null;
            switch (kind)
            {
                case Kind.Bit: return Convert.ToBoolean(v);
                case Kind.Int4: return Convert.ToInt32(v);
                case Kind.Int8: return Convert.ToInt64(v);
                case Kind.Decimal: return Convert.ToDecimal(v);
                case Kind.DateTime: return Convert.ToDateTime(v);
                default: return v is byte[] ? Encoding.UTF8.GetString((byte[])v) : Convert.ToString(v, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>Widens the column's decimal scale so that the value fits.</summary>
        public void Fit(object v)
        {
            if (v is decimal)
            {
                Scale = Math.Max(Scale, (byte)(decimal.GetBits((decimal)v)[3] >> 16));
            }
        }
    }

    /// <summary>
    /// Builds the tokens of a reply message.
    /// </summary>
    internal class TdsWriter
    {
        public const byte DoneToken = 0xFD, DoneProcToken = 0xFE, DoneInProcToken = 0xFF;
        public const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10;

        /// <summary>Chinese_PRC_CI_AS: LCID 0x0804, so VARCHAR parameters travel as code page 936.</summary>
        public static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };

        private readonly MemoryStream _ms = new MemoryStream();

        public byte[] ToArray() { return _ms.ToArray(); }
        public TdsWriter Byte(int v) { _ms.WriteByte((byte)v); return this; }
        public TdsWriter Bytes(byte[] v) { _ms.Write(v, 0, v.Length); return this; }
        public TdsWriter UInt16(int v) { return Bytes(BitConverter.GetBytes((ushort)v)); }
        public TdsWriter Int32(int v) { return Bytes(BitConverter.GetBytes(v)); }
        public TdsWriter UInt32(uint v) { return Bytes(BitConverter.GetBytes(v)); }
        public TdsWriter UInt64(ulong v) { return Bytes(BitConverter.GetBytes(v)); }
        public TdsWriter BVarChar(string s) { return Byte(s.Length).Bytes(Encoding.Unicode.GetBytes(s)); }
        public TdsWriter UsVarChar(string s) { return UInt16(s.Length).Bytes(Encoding.Unicode.GetBytes(s)); }

        public TdsWriter Done(byte token, ushort status, ulong rows)
        {
            return Byte(token).UInt16(status).UInt16(0).UInt64(rows);
        }

        public TdsWriter EnvChange(int type, string newValue, string oldValue)
        {
            return Byte(0xE3).UInt16(3 + 2 * (newValue.Length + oldValue.Length)).Byte(type).BVarChar(newValue).BVarChar(oldValue);
        }

        public TdsWriter EnvChangeCollation()
        {
            return Byte(0xE3).UInt16(8).Byte(7).Byte(5).Bytes(Collation).Byte(0);
        }

        public TdsWriter LoginAck()
        {
            const string name = "Microsoft SQL Server";
            return Byte(0xAD).UInt16(10 + 2 * name.Length).Byte(1).Bytes(new byte[] { 0x74, 0, 0, 4 })
                .BVarChar(name).Bytes(new byte[] { 11, 0, 0x0C, 0x38 });
        }

        public TdsWriter Error(int number, string message, string proc)
        {
            const string server = "standin";
            if (message.Length > 4000) message = message.Substring(0, 4000);
            return Byte(0xAA).UInt16(14 + 2 * (message.Length + server.Length + proc.Length))
                .Int32(number).Byte(1).Byte(16).UsVarChar(message).BVarChar(server).BVarChar(proc).Int32(1);
        }

        public TdsWriter ReturnStatus(int status) { return Byte(0x79).Int32(status); }

        public TdsWriter ReturnValue(int ordinal, string name, Column type, object value)
        {
            Byte(0xAC).UInt16(ordinal).BVarChar(name).Byte(1).UInt32(0).UInt16(0x0001);
            return TypeInfo(type).Value(type, value);
        }

        public TdsWriter ColMetadata(Column[] columns)
        {
            Byte(0x81).UInt16(columns.Length);
            foreach (Column c in columns)
            {
                UInt32(0).UInt16(0x0001).TypeInfo(c).BVarChar(c.Name);
            }
            return this;
        }

        public TdsWriter Row(Column[] columns, object[] values)
        {
            Byte(0xD1);
            for (int i = 0; i < columns.Length; i++)
            {
                Value(columns[i], values[i]);
            }
            return this;
        }

        private TdsWriter TypeInfo(Column c)
        {
            switch (c.Kind)
            {
                case Kind.Bit: return Byte(0x68).Byte(1);
                case Kind.Int4: return Byte(0x26).Byte(4);
                case Kind.Int8: return Byte(0x26).Byte(8);
                // Decimals always go back declared with precision 38, where SQL Server sends the
                // column's declared precision.
                case Kind.Decimal: return Byte(0x6A).Byte(17).Byte(38).Byte(c.Scale);
                case Kind.DateTime: return Byte(0x6F).Byte(8);
                // Every string column and output parameter is declared as NVARCHAR of up to 4000
                // characters with this one collation, where SQL Server declares each with its own
                // length and collation.
                default: return Byte(0xE7).UInt16(8000).Bytes(Collation);
            }
        }

        private TdsWriter Value(Column c, object v)
        {
            if (v == null)
            {
                return c.Kind == Kind.NVarChar ? UInt16(0xFFFF) : Byte(0);
            }
            switch (c.Kind)
            {
                case Kind.Bit: return Byte(1).Byte((bool)v ? 1 : 0);
                case Kind.Int4: return Byte(4).Int32((int)v);
                case Kind.Int8: return Byte(8).Bytes(BitConverter.GetBytes((long)v));
                case Kind.Decimal:
                    // Adding a zero of the column's scale brings the value to exactly that scale.
                    int[] bits = decimal.GetBits((decimal)v + new decimal(0, 0, 0, false, c.Scale));
                    return Byte(17).Byte(bits[3] < 0 ? 0 : 1).Int32(bits[0]).Int32(bits[1]).Int32(bits[2]).Int32(0);
                case Kind.DateTime:
                    DateTime d = (DateTime)v;
                    int days = (d.Date - new DateTime(1900, 1, 1)).Days;
                    uint ticks = (uint)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3);
                    if (ticks >= 25920000)
                    {
                        days++;
                        ticks = 0;
                    }
                    return Byte(8).Int32(days).UInt32(ticks);
                default:
                    byte[] data = Encoding.Unicode.GetBytes((string)v);
                    return UInt16(data.Length).Bytes(data);
            }
        }
    }
}

// Plain stand-in for SQL Server used by this project (own code, written from the MS-TDS spec and from what
// this project's clients send); not a general SQL Server. This file writes TDS 7.4 response tokens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>The column types the stand-in returns.</summary>
    public enum ColType { Int, SmallInt, BigInt, Bit, Float, DateTime2, NVarChar }

    /// <summary>Builds one response message (tokens) and sends it as type 0x04 packets.</summary>
    public class TdsWriter
    {
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fffffff";
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS

        readonly MemoryStream _ms = new MemoryStream();
        readonly BinaryWriter _w;

        public TdsWriter() { _w = new BinaryWriter(_ms, Encoding.Unicode); }

        public bool IsEmpty => _ms.Length == 0;

        public void Byte(byte b) => _w.Write(b);
        public void Bytes(byte[] b) => _w.Write(b);
        public void UShort(ushort v) => _w.Write(v);
        public void Int(int v) => _w.Write(v);

        public void BVarChar(string s) { _w.Write((byte)s.Length); _w.Write(Encoding.Unicode.GetBytes(s)); }
        public void UsVarChar(string s) { _w.Write((ushort)s.Length); _w.Write(Encoding.Unicode.GetBytes(s)); }

        static byte[] BVarCharBytes(string s)
        {
            var b = Encoding.Unicode.GetBytes(s);
            var r = new byte[b.Length + 1];
            r[0] = (byte)s.Length;
            b.CopyTo(r, 1);
            return r;
        }

        static byte[] BVarByte(byte[] b)
        {
            var r = new byte[b.Length + 1];
            r[0] = (byte)b.Length;
            b.CopyTo(r, 1);
            return r;
        }

        void EnvChange(byte type, byte[] newValue, byte[] oldValue)
        {
            _w.Write((byte)0xE3);
            _w.Write((ushort)(1 + newValue.Length + oldValue.Length));
            _w.Write(type);
            _w.Write(newValue);
            _w.Write(oldValue);
        }

        public void EnvString(byte type, string newValue, string oldValue) => EnvChange(type, BVarCharBytes(newValue), BVarCharBytes(oldValue));
        public void EnvCollation() => EnvChange(7, BVarByte(Collation), new byte[1]);
        public void EnvTransaction(byte type, long id)
        {
            var d = BVarByte(BitConverter.GetBytes(id));
            if (type == 8) EnvChange(type, d, new byte[1]); else EnvChange(type, new byte[1], d);
        }

        public void LoginAck()
        {
            var body = new TdsWriter();
            // LOGINACK always reports TDS 7.4, a fixed program name and a fixed version, whatever
            // the client offered, whereas SQL Server answers with the version it negotiated and
            // with its own name and build.
            body.Byte(1);
            body.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            body.BVarChar("SqlServerStandIn");
            body.Bytes(new byte[] { 16, 0, 0, 1 });
            var b = body._ms.ToArray();
            _w.Write((byte)0xAD);
            _w.Write((ushort)b.Length);
            _w.Write(b);
        }

        public void Error(int number, string message, byte severity = 16)
        {
            if (message.Length > 4000) message = message.Substring(0, 4000);
            var body = new TdsWriter();
            body.Int(number);
            body.Byte(1);
            body.Byte(severity);
            body.UsVarChar(message);
            body.BVarChar("SqlServerStandIn");
            body.BVarChar("");
            body.Int(1);
            var b = body._ms.ToArray();
            _w.Write((byte)0xAA);
            _w.Write((ushort)b.Length);
            _w.Write(b);
        }

        /// <summary>DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF). Status: 1 more, 2 error, 0x10 count, 0x20 attention.</summary>
        public void Done(byte token, ushort status, ushort command, long count)
        {
            _w.Write(token);
            _w.Write(status);
            _w.Write(command);
            _w.Write(count);
        }

        public void ReturnStatus(int value) { _w.Write((byte)0x79); _w.Write(value); }

        public void ColMetadata(string[] names, ColType[] types)
        {
            _w.Write((byte)0x81);
            _w.Write((ushort)names.Length);
            for (int i = 0; i < names.Length; i++)
            {
                _w.Write(0);             // user type
                // Every column is flagged nullable, and text of any declared length is sent as
                // nvarchar(max) with one fixed collation, whereas SQL Server describes each column
                // by its real type, length, nullability and collation.
                _w.Write((ushort)0x0009); // nullable, updatable unknown
                switch (types[i])
                {
                    case ColType.Int: _w.Write((byte)0x26); _w.Write((byte)4); break;
                    case ColType.SmallInt: _w.Write((byte)0x26); _w.Write((byte)2); break;
                    case ColType.BigInt: _w.Write((byte)0x26); _w.Write((byte)8); break;
                    case ColType.Bit: _w.Write((byte)0x68); _w.Write((byte)1); break;
                    case ColType.Float: _w.Write((byte)0x6D); _w.Write((byte)8); break;
                    case ColType.DateTime2: _w.Write((byte)0x2A); _w.Write((byte)7); break;
                    default: _w.Write((byte)0xE7); _w.Write((ushort)0xFFFF); _w.Write(Collation); break; // nvarchar(max)
                }
                var name = names[i] ?? "";
                BVarChar(name.Length > 128 ? name.Substring(0, 128) : name);
            }
        }

        /// <summary>ROW token; values are SQLite values (long, double, string, byte[] or null).</summary>
        public void Row(object[] values, ColType[] types)
        {
            _w.Write((byte)0xD1);
            for (int i = 0; i < values.Length; i++)
            {
                var v = values[i];
                var t = types[i];
                if (t == ColType.NVarChar)
                {
                    if (v == null) { _w.Write(ulong.MaxValue); continue; }
                    var b = Encoding.Unicode.GetBytes(v as string ?? Convert.ToString(v, CultureInfo.InvariantCulture));
                    _w.Write((ulong)b.Length);
                    if (b.Length > 0) { _w.Write(b.Length); _w.Write(b); }
                    _w.Write(0);
                    continue;
                }
                if (v == null) { _w.Write((byte)0); continue; }
                switch (t)
                {
                    case ColType.Int: _w.Write((byte)4); _w.Write(Convert.ToInt32(v)); break;
                    case ColType.SmallInt: _w.Write((byte)2); _w.Write(Convert.ToInt16(v)); break;
                    case ColType.BigInt: _w.Write((byte)8); _w.Write(Convert.ToInt64(v)); break;
                    case ColType.Bit: _w.Write((byte)1); _w.Write((byte)(Convert.ToInt64(v) != 0 ? 1 : 0)); break;
                    case ColType.Float: _w.Write((byte)8); _w.Write(Convert.ToDouble(v)); break;
                    case ColType.DateTime2:
                        var d = ParseDate((string)v).Value;
                        _w.Write((byte)8);
                        var time = BitConverter.GetBytes(d.TimeOfDay.Ticks);
                        _w.Write(time, 0, 5);
                        var days = BitConverter.GetBytes((int)(d.Date.Ticks / TimeSpan.TicksPerDay));
                        _w.Write(days, 0, 3);
                        break;
                }
            }
        }

        static readonly string[] DateFormats = { DateFormat, "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm" };

        public static DateTime? ParseDate(string s)
        {
            DateTime d;
            return s != null && DateTime.TryParseExact(s, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : (DateTime?)null;
        }

        /// <summary>The column type: from the declared type where the values fit it, else from the values of the whole column.</summary>
        public static ColType TypeOf(string declared, List<object[]> rows, int col)
        {
            var d = (declared ?? "").ToLowerInvariant();
            ColType? t = d.StartsWith("bigint") ? ColType.BigInt
                : d.StartsWith("smallint") || d.StartsWith("tinyint") ? ColType.SmallInt
                : d.StartsWith("int") ? ColType.Int
                : d.StartsWith("bit") ? ColType.Bit
                : d.StartsWith("float") || d.StartsWith("real") || d.StartsWith("decimal") || d.StartsWith("numeric") || d.StartsWith("double") ? ColType.Float
                : d.StartsWith("date") ? ColType.DateTime2
                : d.Contains("char") || d.Contains("text") ? ColType.NVarChar
                : (ColType?)null;
            if (t != null && rows.TrueForAll(r => Fits(r[col], t.Value, false))) return t.Value;
            foreach (var c in new[] { ColType.Int, ColType.BigInt, ColType.Float, ColType.DateTime2 })
                if (rows.Exists(r => r[col] != null) && rows.TrueForAll(r => Fits(r[col], c, true))) return c;
            return ColType.NVarChar;
        }

        static bool Fits(object v, ColType t, bool exactDate)
        {
            if (v == null || t == ColType.NVarChar) return true;
            switch (t)
            {
                case ColType.Int: return v is long l && l >= int.MinValue && l <= int.MaxValue;
                case ColType.SmallInt: return v is long s && s >= short.MinValue && s <= short.MaxValue;
                case ColType.BigInt: case ColType.Bit: return v is long;
                case ColType.Float: return v is long || v is double;
                default: return v is string str && ParseDate(str) != null && (!exactDate || str.Length == DateFormat.Length);
            }
        }

        /// <summary>Sends the message as packets of at most packetSize bytes.</summary>
        public void Send(Stream stream, int packetSize)
        {
            var data = _ms.ToArray();
            int max = packetSize - 8, offset = 0;
            byte id = 1;
            do
            {
                int len = Math.Min(max, data.Length - offset);
                bool last = offset + len >= data.Length;
                // The SPID field holds the same fixed value on every connection, whereas SQL
                // Server puts the session's own id there.
                var header = new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((len + 8) >> 8), (byte)(len + 8), 0, 0x33, id++, 0 };
                stream.Write(header, 0, 8);
                stream.Write(data, offset, len);
                offset += len;
            } while (offset < data.Length);
            stream.Flush();
        }
    }
}

// Plain stand-in for SQL Server used by this project (own code, written from the MS-TDS spec and from what
// this project's clients send); not a general SQL Server. This file serves one client connection.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlServerStandIn
{
    /// <summary>One TDS connection, with its own SQLite connection, transaction and app locks.</summary>
    class Session
    {
        readonly StandInServer _server;
        readonly TcpClient _client;
        readonly Stream _stream;
        SqliteConnection _db;
        int _packetSize = 4096;
        long _transaction;

        public Session(StandInServer server, TcpClient client)
        {
            _server = server;
            _client = client;
            _stream = client.GetStream();
        }

        public void Close() => _client.Close();

        public void Run()
        {
            try
            {
                _db = _server.OpenDb();
                byte type;
                byte[] data;
                while (Read(out type, out data))
                {
                    var w = new TdsWriter();
                    try
                    {
                        switch (type)
                        {
                            case 0x12: PreLogin(w); break;
                            case 0x10: Login(w, data); break;
                            case 0x01: Batch(w, Encoding.Unicode.GetString(data, HeadersLength(data), data.Length - HeadersLength(data))); break;
                            case 0x03: Rpc(w, data); break;
                            case 0x0E: Transaction(w, data); break;
                            case 0x06: w.Done(0xFD, 0x20, 0, 0); break;
                            default: throw new NotSupportedException("Unsupported TDS message type " + type);
                        }
                    }
                    catch (Exception e) when (!(e is IOException))
                    {
                        _server.Write("error: " + e.Message);
                        w = new TdsWriter();
                        Fail(w, type == 0x03 ? (byte)0xFE : (byte)0xFD, e.Message);
                    }
                    w.Send(_stream, _packetSize);
                }
            }
            catch (Exception e)
            {
                if (!(e is IOException || e is ObjectDisposedException || e is SocketException)) _server.Write("session error: " + e.Message);
            }
            finally
            {
                if (_transaction != 0) raw.sqlite3_exec(_db.Handle, "ROLLBACK");
                _server.Locks.ReleaseAll(this);
                _db?.Dispose();
                _client.Close();
                _server.Ended(this);
            }
        }

        bool Read(out byte type, out byte[] data)
        {
            var ms = new MemoryStream();
            var header = new byte[8];
            type = 0;
            while (true)
            {
                if (!ReadExactly(header, 8)) { data = null; return false; }
                type = header[0];
                int len = (header[2] << 8 | header[3]) - 8;
                var body = new byte[len];
                if (!ReadExactly(body, len)) { data = null; return false; }
                ms.Write(body, 0, len);
                if ((header[1] & 1) != 0) break;
            }
            data = ms.ToArray();
            return true;
        }

        bool ReadExactly(byte[] buffer, int count)
        {
            int got = 0;
            while (got < count)
            {
                int n = _stream.Read(buffer, got, count - got);
                if (n <= 0) return false;
                got += n;
            }
            return true;
        }

        static int HeadersLength(byte[] data) => BitConverter.ToInt32(data, 0);

        void PreLogin(TdsWriter w)
        {
            // VERSION, ENCRYPTION (2 = not supported), INSTOPT, THREADID, MARS
            var options = new[] { new byte[] { 16, 0, 0, 1, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            // ENCRYPTION is always refused, so a client that requires encryption cannot connect,
            // whereas SQL Server can offer TLS here.
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                w.Byte((byte)i);
                w.Byte((byte)(offset >> 8)); w.Byte((byte)offset);
                w.Byte(0); w.Byte((byte)options[i].Length);
                offset += options[i].Length;
            }
            w.Byte(0xFF);
            foreach (var o in options) w.Bytes(o);
        }

        /// <summary>
        /// Credentials in the login record are never read, so every login succeeds; SQL Server
        /// checks them and refuses a bad one.
        /// </summary>
        void Login(TdsWriter w, byte[] d)
        {
            int requested = BitConverter.ToInt32(d, 8);
            if (requested >= 512 && requested <= 32767) _packetSize = requested;
            int dbOffset = BitConverter.ToUInt16(d, 68), dbLength = BitConverter.ToUInt16(d, 70);
            // The requested database is only echoed back. Every session uses the one SQLite
            // database from OpenDb, whereas SQL Server switches to the named database and fails if
            // it is missing.
            var database = dbLength > 0 ? Encoding.Unicode.GetString(d, dbOffset, dbLength * 2) : "master";
            w.EnvString(1, database, "master");
            w.EnvCollation();
            w.EnvString(4, _packetSize.ToString(CultureInfo.InvariantCulture), "4096");
            w.LoginAck();
            w.Done(0xFD, 0, 0, 0);
        }

        void Transaction(TdsWriter w, byte[] d)
        {
            int request = BitConverter.ToUInt16(d, HeadersLength(d));
            _server.Write(request == 5 ? "BEGIN TRANSACTION" : request == 7 ? "COMMIT TRANSACTION" : request == 8 ? "ROLLBACK TRANSACTION" : "transaction request " + request);
            try
            {
                // Request types other than 5, 7 and 8, such as save points, are only logged and
                // answered with a plain DONE.
                if (request == 5)
                {
                    // SQLite's BEGIN IMMEDIATE takes the database-wide write lock at once, so a
                    // second session cannot begin a transaction while one is open, unlike SQL
                    // Server's row and page locking.
                    Exec("BEGIN IMMEDIATE");
                    _transaction = _server.NextId();
                    w.EnvTransaction(8, _transaction);
                }
                else if (request == 7 || request == 8)
                {
                    if (_transaction != 0) Exec(request == 7 ? "COMMIT" : "ROLLBACK");
                    w.EnvTransaction((byte)(request == 7 ? 9 : 10), _transaction);
                    _transaction = 0;
                }
                w.Done(0xFD, 0, 0, 0);
            }
            catch (Exception e)
            {
                w.Error(50000, e.Message);
                w.Done(0xFD, 2, 0, 0);
            }
        }

        void Exec(string sql)
        {
            if (raw.sqlite3_exec(_db.Handle, sql) != raw.SQLITE_OK) throw new SqliteException(raw.sqlite3_errmsg(_db.Handle).utf8_to_string(), 1);
        }

        void Batch(TdsWriter w, string sql)
        {
            if (Run(w, sql, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase), 0xFD)) w.Done(0xFD, 0, 0, 0);
        }

        /// <summary>Runs a batch; returns false after an error (the final DONE is then written).</summary>
        bool Run(TdsWriter w, string sql, Dictionary<string, object> parameters, byte done)
        {
            List<Stmt> statements;
            try { statements = Translator.Translate(sql); }
            catch (Exception e) { return Fail(w, done, "Could not translate the statement: " + e.Message); }
            return RunAll(w, statements, parameters, done);
        }

        bool RunAll(TdsWriter w, List<Stmt> statements, Dictionary<string, object> parameters, byte done)
        {
            foreach (var st in statements)
            {
                if (st.Kind == "skip") continue;
                _server.Write(st.Text);
                try
                {
                    switch (st.Kind)
                    {
                        case "declare": parameters[st.Var] = null; break;
                        case "exec": Procedure(st, parameters); break;
                        case "if":
                            var rows = new List<object[]>();
                            Step(st.Sql, parameters, rows);
                            if (Convert.ToInt64(rows[0][0]) == 1 && !RunAll(w, st.Body, parameters, done)) return false;
                            break;
                        default:
                            var result = new List<object[]>();
                            var columns = Step(st.Sql, parameters, result);
                            if (columns != null)
                            {
                                var types = new ColType[columns.Length / 2];
                                var names = new string[types.Length];
                                for (int i = 0; i < types.Length; i++)
                                {
                                    names[i] = columns[i];
                                    types[i] = TdsWriter.TypeOf(columns[types.Length + i], result, i);
                                }
                                w.ColMetadata(names, types);
                                foreach (var row in result) w.Row(row, types);
                                w.Done(done, 0x11, 0xC1, result.Count);
                            }
                            else
                            {
                                var verb = st.Sql.TrimStart().Split(' ')[0].ToUpperInvariant();
                                int changes = raw.sqlite3_changes(_db.Handle);
                                if (verb == "INSERT" || verb == "UPDATE" || verb == "DELETE")
                                    w.Done(done, 0x11, (ushort)(verb == "INSERT" ? 0xC3 : verb == "DELETE" ? 0xC4 : 0xC5), changes);
                                else w.Done(done, 0x01, 0, 0);
                            }
                            break;
                    }
                }
                catch (Exception e)
                {
                    _server.Write("error: " + e.Message + (st.Sql != null ? " [sqlite: " + st.Sql.Trim() + "]" : ""));
                    return Fail(w, done, e.Message);
                }
            }
            return true;
        }

        bool Fail(TdsWriter w, byte done, string message)
        {
            // Every error is sent as number 50000 whatever its cause, so a client reading
            // SqlException.Number never sees SQL Server's own numbers, such as 2627 for a
            // duplicate key.
            w.Error(50000, message);
            w.Done(done == 0xFF ? (byte)0xFE : done, 2, 0, 0); // final DONE / DONEPROC
            return false;
        }

        /// <summary>Runs one SQLite statement, collecting its rows; returns the column names and then the declared types, or null.</summary>
        string[] Step(string sql, Dictionary<string, object> parameters, List<object[]> rows)
        {
            var h = _db.Handle;
            sqlite3_stmt stmt;
            if (raw.sqlite3_prepare_v2(h, sql, out stmt) != raw.SQLITE_OK) throw new SqliteException(raw.sqlite3_errmsg(h).utf8_to_string(), 1);
            using (stmt)
            {
                for (int i = 1; i <= raw.sqlite3_bind_parameter_count(stmt); i++)
                {
                    object v;
                    parameters.TryGetValue(raw.sqlite3_bind_parameter_name(stmt, i).utf8_to_string() ?? "", out v);
                    if (v == null) raw.sqlite3_bind_null(stmt, i);
                    else if (v is long l) raw.sqlite3_bind_int64(stmt, i, l);
                    else if (v is double f) raw.sqlite3_bind_double(stmt, i, f);
                    else if (v is DateTime dt) raw.sqlite3_bind_text(stmt, i, dt.ToString(TdsWriter.DateFormat, CultureInfo.InvariantCulture));
                    else if (v is byte[] b) raw.sqlite3_bind_blob(stmt, i, b);
                    else raw.sqlite3_bind_text(stmt, i, Convert.ToString(v, CultureInfo.InvariantCulture));
                }
                int n = raw.sqlite3_column_count(stmt);
                int rc;
                while ((rc = raw.sqlite3_step(stmt)) == raw.SQLITE_ROW)
                {
                    var row = new object[n];
                    for (int i = 0; i < n; i++)
                    {
                        switch (raw.sqlite3_column_type(stmt, i))
                        {
                            case raw.SQLITE_INTEGER: row[i] = raw.sqlite3_column_int64(stmt, i); break;
                            case raw.SQLITE_FLOAT: row[i] = raw.sqlite3_column_double(stmt, i); break;
                            case raw.SQLITE_TEXT: row[i] = raw.sqlite3_column_text(stmt, i).utf8_to_string(); break;
                            case raw.SQLITE_BLOB: row[i] = Convert.ToBase64String(raw.sqlite3_column_blob(stmt, i).ToArray()); break;
                        }
                    }
                    rows.Add(row);
                }
                if (rc != raw.SQLITE_DONE) throw new SqliteException(raw.sqlite3_errmsg(h).utf8_to_string(), rc);
                if (n == 0) return null;
                var columns = new string[n * 2];
                for (int i = 0; i < n; i++)
                {
                    columns[i] = raw.sqlite3_column_name(stmt, i).utf8_to_string();
                    columns[n + i] = raw.sqlite3_column_decltype(stmt, i).utf8_to_string();
                }
                return columns;
            }
        }

        /// <summary>EXEC [@var =] sp_getapplock / sp_releaseapplock @Resource = ..., ...</summary>
        void Procedure(Stmt st, Dictionary<string, object> parameters)
        {
            Func<string, object> arg = name =>
            {
                object v, p;
                st.Args.TryGetValue(name, out v);
                return v is string s && s.StartsWith("@") && parameters.TryGetValue(s, out p) ? p : v;
            };
            long result;
            var resource = Convert.ToString(arg("@Resource"), CultureInfo.InvariantCulture);
            if (st.Proc.Equals("sp_getapplock", StringComparison.OrdinalIgnoreCase))
                result = _server.Locks.Get(resource, this, arg("@LockTimeout") == null ? -1 : Convert.ToInt32(arg("@LockTimeout")));
            else if (st.Proc.Equals("sp_releaseapplock", StringComparison.OrdinalIgnoreCase))
                result = _server.Locks.Release(resource, this) ? 0 : -999;
            else throw new InvalidOperationException("Unsupported procedure " + st.Proc);
            if (st.Var != null) parameters[st.Var] = result;
        }

        void Rpc(TdsWriter w, byte[] d)
        {
            int p = HeadersLength(d);
            int nameLength = BitConverter.ToUInt16(d, p);
            p += 2;
            string proc;
            if (nameLength == 0xFFFF) { proc = BitConverter.ToUInt16(d, p) == 10 ? "sp_executesql" : "proc " + BitConverter.ToUInt16(d, p); p += 2; }
            else { proc = Encoding.Unicode.GetString(d, p, nameLength * 2); p += nameLength * 2; }
            p += 2; // option flags
            var values = new List<object>();
            var parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            while (p < d.Length && d[p] != 0x80 && d[p] != 0xFF)
            {
                string name = Encoding.Unicode.GetString(d, p + 1, d[p] * 2);
                // The status flags are skipped, so OUTPUT parameters get no value back, unlike SQL
                // Server.
                p += 1 + d[p] * 2 + 1; // name, status flags
                var v = ReadValue(d, ref p);
                values.Add(v);
                // The first two values, the statement and its parameter declaration string, are
                // positional. The declarations are never parsed, so parameter types come only from
                // each value's TDS type.
                if (values.Count > 2) parameters[name] = v;
            }
            // Only sp_executesql is run; SQL Server would run any stored procedure called by RPC.
            if (!proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || values.Count == 0)
            {
                Fail(w, 0xFE, "Unsupported procedure " + proc);
                return;
            }
            if (!Run(w, (string)values[0], parameters, 0xFF)) return;
            w.ReturnStatus(0);
            w.Done(0xFE, 0, 0xE0, 0);
        }

        /// <summary>Reads one RPC parameter (TYPE_INFO then value) as long, double, DateTime, string, byte[] or null.</summary>
        static object ReadValue(byte[] d, ref int p)
        {
            byte type = d[p++];
            switch (type)
            {
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD: // n/var/char, var/binary
                    {
                        int max = BitConverter.ToUInt16(d, p);
                        p += 2;
                        if (type != 0xA5 && type != 0xAD) p += 5; // collation
                        byte[] bytes;
                        if (max == 0xFFFF)
                        {
                            long total = BitConverter.ToInt64(d, p);
                            p += 8;
                            if (total == -1) return null;
                            var ms = new MemoryStream();
                            int chunk;
                            while ((chunk = BitConverter.ToInt32(d, p)) != 0) { ms.Write(d, p + 4, chunk); p += 4 + chunk; }
                            p += 4;
                            bytes = ms.ToArray();
                        }
                        else
                        {
                            int len = BitConverter.ToUInt16(d, p);
                            p += 2;
                            if (len == 0xFFFF) return null;
                            bytes = new byte[len];
                            Array.Copy(d, p, bytes, 0, len);
                            p += len;
                        }
                        if (type == 0xE7 || type == 0xEF) return Encoding.Unicode.GetString(bytes);
                        // The collation bytes were skipped and varchar text is always decoded as
                        // Latin-1, whereas SQL Server uses the collation's code page.
                        if (type == 0xA7 || type == 0xAF) return Encoding.Latin1.GetString(bytes);
                        return bytes;
                    }
                case 0x63: case 0x23: // ntext, text: max length, collation, then a 4-byte length
                    {
                        p += 9;
                        int len = BitConverter.ToInt32(d, p);
                        p += 4;
                        if (len < 0) return null;
                        p += len;
                        return type == 0x63 ? Encoding.Unicode.GetString(d, p - len, len) : Encoding.Latin1.GetString(d, p - len, len);
                    }
                case 0x6A: case 0x6C: // decimal, numeric
                    {
                        p++; // max length
                        p++; // precision
                        int scale = d[p++], len = d[p++];
                        if (len == 0) return null;
                        var magnitude = new byte[len - 1];
                        Array.Copy(d, p + 1, magnitude, 0, len - 1);
                        // Decimal and numeric values become double, so digits beyond double
                        // precision are lost, unlike SQL Server's exact decimal.
                        double value = (double)new BigInteger(magnitude, true) / Math.Pow(10, scale);
                        bool positive = d[p] == 1;
                        p += len;
                        return positive ? value : -value;
                    }
                case 0x2A: case 0x28: // datetime2, date
                    {
                        int scale = type == 0x2A ? d[p++] : 0;
                        int len = d[p++];
                        if (len == 0) return null;
                        int timeLength = len - 3;
                        long time = 0;
                        for (int i = timeLength - 1; i >= 0; i--) time = time << 8 | d[p + i];
                        int days = d[p + timeLength] | d[p + timeLength + 1] << 8 | d[p + timeLength + 2] << 16;
                        p += len;
                        return new DateTime(days * TimeSpan.TicksPerDay + time * (long)Math.Pow(10, 7 - scale));
                    }
                default: // INTN, BITN, FLTN, DATETIMN, MONEYN, GUID: max length, then length and value
                    {
                        p++;
                        int len = d[p++];
                        int at = p;
                        p += len;
                        if (len == 0) return null;
                        switch (type)
                        {
                            case 0x26: case 0x68: return len == 1 ? d[at] : len == 2 ? BitConverter.ToInt16(d, at) : len == 4 ? BitConverter.ToInt32(d, at) : BitConverter.ToInt64(d, at);
                            case 0x6D: return len == 4 ? BitConverter.ToSingle(d, at) : BitConverter.ToDouble(d, at);
                            case 0x6F:
                                if (len == 4) return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(d, at)).AddMinutes(BitConverter.ToUInt16(d, at + 2));
                                return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(d, at)).AddTicks((long)Math.Round(BitConverter.ToUInt32(d, at + 4) * (TimeSpan.TicksPerSecond / 300.0)));
                            case 0x6E: return (len == 4 ? BitConverter.ToInt32(d, at) : ((long)BitConverter.ToInt32(d, at) << 32 | BitConverter.ToUInt32(d, at + 4))) / 10000.0;
                            case 0x24: var g = new byte[16]; Array.Copy(d, at, g, 0, 16); return new Guid(g).ToString();
                            // Other types, for example time, datetimeoffset or table-valued
                            // parameters, are rejected here, though SQL Server accepts them.
                            default: throw new NotSupportedException("Unsupported parameter type 0x" + type.ToString("X2"));
                        }
                    }
            }
        }
    }
}

// Plain stand-in for SQL Server used by this project (own code, written from the MS-TDS spec and from what
// this project's clients send); not a general SQL Server. This file holds the listener, the database file and the app locks.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlServerStandIn
{
    /// <summary>A TDS 7.4 listener on 127.0.0.1 (no TLS) that runs this project's T-SQL on a SQLite file.</summary>
    public class StandInServer : IDisposable
    {
        readonly int _port;
        readonly string _dbFile;
        readonly List<Session> _sessions = new List<Session>();
        TcpListener _listener;
        long _ids;

        /// <summary>Writes each statement it runs to the console while true.</summary>
        public bool LogStatements { get; set; }

        internal AppLocks Locks { get; } = new AppLocks();

        public StandInServer(int port, string dbFile, bool logStatements = true)
        {
            _port = port;
            _dbFile = Path.GetFullPath(dbFile);
            LogStatements = logStatements;
        }

        /// <summary>Creates the tables from rmes.sql if the file is new (missing or empty), then starts listening.</summary>
        public void Start()
        {
            if (!File.Exists(_dbFile) || new FileInfo(_dbFile).Length == 0)
            {
                var script = Path.Combine(Path.GetDirectoryName(typeof(StandInServer).Assembly.Location), "rmes.sql");
                using (var db = OpenDb())
                {
                    raw.sqlite3_exec(db.Handle, "PRAGMA journal_mode=WAL");
                    if (raw.sqlite3_exec(db.Handle, File.ReadAllText(script)) != raw.SQLITE_OK)
                        throw new InvalidOperationException("rmes.sql: " + raw.sqlite3_errmsg(db.Handle).utf8_to_string());
                }
            }
            _listener = new TcpListener(IPAddress.Loopback, _port);
            _listener.Start();
            new Thread(Accept) { IsBackground = true, Name = "SqlServerStandIn" }.Start();
        }

        void Accept()
        {
            try
            {
                while (true)
                {
                    var client = _listener.AcceptTcpClient();
                    client.NoDelay = true;
                    var session = new Session(this, client);
                    lock (_sessions) _sessions.Add(session);
                    new Thread(session.Run) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        /// <summary>Stops listening and closes every open connection.</summary>
        public void Stop()
        {
            _listener?.Stop();
            lock (_sessions) foreach (var s in _sessions.ToArray()) s.Close();
        }

        public void Dispose() => Stop();

        internal void Ended(Session s) { lock (_sessions) _sessions.Remove(s); }

        internal long NextId() => Interlocked.Increment(ref _ids);

        internal void Write(string statement)
        {
            if (LogStatements) Console.WriteLine("[SqlServerStandIn] " + string.Join(" ", statement.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)));
        }

        /// <summary>Opens the database with the functions the translated T-SQL calls.</summary>
        internal SqliteConnection OpenDb()
        {
            var db = new SqliteConnection("Data Source=" + _dbFile + ";Pooling=False");
            db.Open();
            raw.sqlite3_busy_timeout(db.Handle, 30000);
            db.CreateFunction("GETDATE", () => DateTime.Now.ToString(TdsWriter.DateFormat, CultureInfo.InvariantCulture));
            // CONVERT(nvarchar, d, 104): dd.mm.yyyy
            db.CreateFunction<object, object>("STANDIN_TO104", v =>
            {
                var d = TdsWriter.ParseDate(v as string);
                return d == null ? (v is DBNull ? null : v) : d.Value.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
            }, true);
            // CONVERT(datetime, s, 104): from dd.mm.yyyy [hh:mi[:ss[.mmm]]]
            db.CreateFunction<object, object>("STANDIN_FROM104", v =>
            {
                if (v == null || v is DBNull) return null;
                DateTime d;
                var formats = new[] { "d.M.yyyy", "d.M.yyyy H:m", "d.M.yyyy H:m:s", "d.M.yyyy H:m:s.FFFFFFF" };
                if (!DateTime.TryParseExact(Convert.ToString(v, CultureInfo.InvariantCulture).Trim(), formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                    throw new FormatException("Conversion failed when converting date and/or time from character string.");
                return d.ToString(TdsWriter.DateFormat, CultureInfo.InvariantCulture);
            }, true);
            return db;
        }
    }

    /// <summary>sp_getapplock / sp_releaseapplock: one exclusive lock per resource name, held by a session.</summary>
    class AppLocks
    {
        readonly Dictionary<string, object> _owners = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>0 granted at once, 1 granted after waiting, -1 timed out.</summary>
        public int Get(string resource, object owner, int timeoutMs)
        {
            lock (_owners)
            {
                object holder;
                bool waited = false;
                var end = DateTime.UtcNow.AddMilliseconds(timeoutMs < 0 ? int.MaxValue : timeoutMs);
                while (_owners.TryGetValue(resource, out holder) && holder != owner)
                {
                    var left = end - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero) return -1;
                    Monitor.Wait(_owners, left > TimeSpan.FromSeconds(1) ? TimeSpan.FromSeconds(1) : left);
                    waited = true;
                }
                _owners[resource] = owner;
                return waited ? 1 : 0;
            }
        }

        public bool Release(string resource, object owner)
        {
            lock (_owners)
            {
                object holder;
                if (!_owners.TryGetValue(resource, out holder) || holder != owner) return false;
                _owners.Remove(resource);
                Monitor.PulseAll(_owners);
                return true;
            }
        }

        public void ReleaseAll(object owner)
        {
            lock (_owners)
            {
                foreach (var key in new List<string>(_owners.Keys)) if (_owners[key] == owner) _owners.Remove(key);
                Monitor.PulseAll(_owners);
            }
        }
    }
}

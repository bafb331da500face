/*
 * Runs SQL on SQL Server or SQLite, choosing the provider once in the constructor from the
 * connection string's keys. Every public query goes through Execute. Execute opens a new
 * connection and command, converts and binds the parameters through ToDbValue, raises Log and then
 * runs the delegate it was given. The command and connection are disposed when that delegate
 * returns. ExecuteList reads the whole result into a DataTable before mapping the rows, and
 * GetColumnsDefaultValues builds a provider-specific catalog query on top of ExecuteList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using Logo.Core.Extensions;
using Logo.Core.Sql;
using Microsoft.Data.Sqlite;

namespace Logo.Core.Data
{
    /// <summary>
    /// Provider rule: SQL Server when the connection string names Server, Initial Catalog,
    /// Database, User ID or Integrated Security; SQLite otherwise (e.g. "Data Source=logo.db").
    /// Each command opens its own connection.
    /// </summary>
    public class DbHelper : IDbHelper
    {
        /// <summary>
        /// Matched through DbConnectionStringBuilder.ContainsKey, which ignores case, so "server=."
        /// selects SQL Server just as "Server=." does.
        /// </summary>
        private static readonly string[] SqlServerKeys = { "Server", "Initial Catalog", "Database", "User ID", "Integrated Security" };

        private readonly string _connectionString;

        /// <summary>
        /// In seconds; Execute copies it onto each new command, so a change applies from the next
        /// call on.
        /// </summary>
        public int CommandTimeout { get; set; } = 30;

        /// <summary>
        /// Receives only the SQL text, without parameter values, and fires before execution, so it
        /// fires even for commands that then fail.
        /// </summary>
        public event Action<string> Log;

        public bool IsSqlServer { get; }

        public bool IsSqlite => !IsSqlServer;

        /// <summary>
        /// Always false because no connection, and so no transaction, outlives a single call.
        /// </summary>
        public bool HasTransaction => false;

        public DbHelper(string connectionString)
        {
            Check.NotNull(connectionString, nameof(connectionString));
            _connectionString = connectionString;
            // Parsing here makes a malformed connection string throw in the constructor rather
            // than on the first query.
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            IsSqlServer = SqlServerKeys.Any(builder.ContainsKey);
        }

        public List<T> ExecuteList<T>(string sql, Dictionary<string, object> parameters = null) where T : new()
        {
            return Execute(sql, parameters, command =>
            {
                using (var reader = command.ExecuteReader())
                {
                    // SQLite types each value on its own, so its columns stay object and ToList
                    // converts every value to its property's type.
                    var table = new DataTable();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // On SQL Server each column takes the provider's field type; DBNull values
                        // still fit because DataTable columns allow nulls by default.
                        table.Columns.Add(reader.GetName(i), IsSqlite ? typeof(object) : reader.GetFieldType(i));
                    }

                    while (reader.Read())
                    {
                        var values = new object[reader.FieldCount];
                        // GetValues writes DBNull.Value for null cells, and a new array is used
                        // for each row.
                        reader.GetValues(values);
                        table.Rows.Add(values);
                    }

                    // The reader is drained before mapping, so the whole result is held in memory
                    // at once.
                    return table.ToList<T>();
                }
            });
        }

        public object ExecuteScalar(string sql, Dictionary<string, object> parameters = null)
        {
            // A null first cell comes back as DBNull.Value, which is distinct from the null
            // returned when there is no row.
            return Execute(sql, parameters, command => command.ExecuteScalar());
        }

        public int ExecuteNonQuery(string sql, Dictionary<string, object> parameters = null)
        {
            return Execute(sql, parameters, command => command.ExecuteNonQuery());
        }

        public IReadOnlyList<ColumnDefaultValue> GetColumnsDefaultValues(string tableName)
        {
            Check.NotNull(tableName, nameof(tableName));
            var sql = IsSqlServer
                ? "SELECT COLUMN_NAME AS ColumnName, COLUMN_DEFAULT AS DefaultValue FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @Table AND COLUMN_DEFAULT IS NOT NULL"
                : "SELECT name AS ColumnName, dflt_value AS DefaultValue FROM pragma_table_info(@Table) WHERE dflt_value IS NOT NULL";
            return ExecuteList<ColumnDefaultValue>(sql, new Dictionary<string, object> { { "@Table", tableName } });
        }

        /// <summary>
        /// Empty because no connection is kept between calls.
        /// </summary>
        public void Dispose()
        {
        }

        private DbConnection OpenConnection()
        {
#pragma warning disable CS0618 // System.Data.SqlClient is the package this project uses
            DbConnection connection = IsSqlServer ? new SqlConnection(_connectionString) : new SqliteConnection(_connectionString);
#pragma warning restore CS0618
            connection.Open();
            return connection;
        }

        private TResult Execute<TResult>(string sql, Dictionary<string, object> parameters, Func<DbCommand, TResult> run)
        {
            Check.NotNull(sql, nameof(sql));
            // The using blocks close the connection even when the delegate throws.
            using (var connection = OpenConnection())
            {
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    command.CommandTimeout = CommandTimeout;
                    // A null dictionary binds no parameters, and keys are used unchanged as
                    // parameter names.
                    foreach (var pair in parameters ?? new Dictionary<string, object>())
                    {
                        var parameter = command.CreateParameter();
                        parameter.ParameterName = pair.Key;
                        parameter.Value = ToDbValue(pair.Value);
                        command.Parameters.Add(parameter);
                    }

                    Log?.Invoke(sql);
                    // The delegate must finish reading before it returns, because the command and
                    // the connection are disposed right after.
                    return run(command);
                }
            }
        }

        private object ToDbValue(object value)
        {
            // Enums bind by their underlying type; on SQLite, dates use the text form the
            // condition builder writes ('yyyy-MM-ddTHH:mm:ssZ').
            switch (value)
            {
                case null:
                    return DBNull.Value;
                // Binds the underlying integer; for example, STFICHE_TRCODE.SatisIrsaliyesi
                // becomes short 8.
                case Enum e:
                    return Convert.ChangeType(e, Enum.GetUnderlyingType(e.GetType()));
                // ToUniversalTime treats Unspecified as local time, and the format drops
                // fractional seconds. On SQL Server a DateTime falls through to the default case
                // and is bound unchanged.
                case DateTime d when IsSqlite:
                    return d.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ");
                default:
                    return value;
            }
        }
    }
}

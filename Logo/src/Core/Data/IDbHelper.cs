using System;
using System.Collections.Generic;
using Logo.Core.Sql;

namespace Logo.Core.Data
{
    /// <summary>
    /// Runs the repositories' SQL on SQL Server or SQLite. Parameter names carry their '@'.
    /// </summary>
    public interface IDbHelper : IDisposable
    {
        int CommandTimeout { get; set; }

        event Action<string> Log;

        bool IsSqlServer { get; }

        bool IsSqlite { get; }

        bool HasTransaction { get; }

        List<T> ExecuteList<T>(string sql, Dictionary<string, object> parameters = null) where T : new();

        /// <summary>
        /// The first column of the first row as the provider gives it; null when there is no row.
        /// </summary>
        object ExecuteScalar(string sql, Dictionary<string, object> parameters = null);

        int ExecuteNonQuery(string sql, Dictionary<string, object> parameters = null);

        IReadOnlyList<ColumnDefaultValue> GetColumnsDefaultValues(string tableName);
    }
}

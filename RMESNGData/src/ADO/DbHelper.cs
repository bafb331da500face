/*
 * Runs SQL against SQL Server with a new connection per call, opened and disposed inside that
 * call, so no connection or transaction spans two calls. ExecuteNonQuery, ExecuteScalar and
 * ExecuteDataTable follow the same order: open, attach parameters, log, execute, then detach
 * parameters. ExecuteList reuses ExecuteDataTable and hands the table to the ToList<T> extension.
 * The connection string and the optional Serilog logger are the only state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using R_MES.NG.Core.Extensions;
using Serilog;

namespace R_MES.NG.Data.ADO
{
    public class DbHelper
    {
        private readonly string _connectionString;
        private readonly ILogger _logger;

        /// <summary>
        /// A null logger is allowed and turns all logging off. Only the connection string is
        /// checked here, and no connection is opened until a query runs.
        /// </summary>
        public DbHelper(string connectionString, ILogger logger)
        {
            if (connectionString == null)
            {
                throw new ArgumentNullException(nameof(connectionString));
            }

            _connectionString = connectionString;
            _logger = logger;
        }

        public int ExecuteNonQuery(string query, params SqlParameter[] parameters)
        {
            if (query == null)
            {
                throw new ArgumentNullException(nameof(query));
            }

            using (var connection = new SqlConnection(_connectionString))
            {
                connection.Open();

                using (var command = new SqlCommand(query, connection))
                {
                    // A null or empty params array adds nothing, so queries without placeholders
                    // run with no parameters.
                    if (parameters != null && parameters.Length > 0)
                    {
                        command.Parameters.AddRange(parameters);
                    }

                    LogCommand(command);

                    var result = command.ExecuteNonQuery();
                    // Detaching lets the caller pass the same SqlParameter objects to a later
                    // call; a parameter still attached to this command's collection would be
                    // rejected by another collection with ArgumentException.
                    command.Parameters.Clear();

                    _logger?.Debug($"{result} rows affected.");

                    return result;
                }
            }
        }

        public object ExecuteScalar(string query, params SqlParameter[] parameters)
        {
            if (query == null)
            {
                throw new ArgumentNullException(nameof(query));
            }

            using (var connection = new SqlConnection(_connectionString))
            {
                connection.Open();

                using (var command = new SqlCommand(query, connection))
                {
                    if (parameters != null && parameters.Length > 0)
                    {
                        command.Parameters.AddRange(parameters);
                    }

                    LogCommand(command);

                    // Gives the first column of the first row: null when no row comes back, and
                    // DBNull.Value when that cell is NULL.
                    var result = command.ExecuteScalar();
                    command.Parameters.Clear();

                    _logger?.Debug($"The result is: {result}.");

                    return result;
                }
            }
        }

        public DataTable ExecuteDataTable(string query, params SqlParameter[] parameters)
        {
            if (query == null)
            {
                throw new ArgumentNullException(nameof(query));
            }

            using (var connection = new SqlConnection(_connectionString))
            {
                connection.Open();

                using (var command = new SqlCommand(query, connection))
                {
                    if (parameters != null && parameters.Length > 0)
                    {
                        command.Parameters.AddRange(parameters);
                    }

                    LogCommand(command);

                    var result = new DataTable();

                    // Fill finds the connection already open and leaves it open; the whole result
                    // is buffered in the DataTable.
                    using (var adapter = new SqlDataAdapter(command))
                    {
                        adapter.Fill(result);
                    }

                    command.Parameters.Clear();

                    _logger?.Debug($"{result.Rows.Count} rows selected.");

                    return result;
                }
            }
        }

        public List<T> ExecuteList<T>(string query, params SqlParameter[] parameters) where T : new()
        {
            if (query == null)
            {
                throw new ArgumentNullException(nameof(query));
            }

            return ExecuteDataTable(query, parameters).ToList<T>();
        }

        private void LogCommand(SqlCommand command)
        {
            if (_logger != null)
            {
                // The log text is built only when a logger exists.
                var log = $"ADO.NET Command Executing:{Environment.NewLine}{command.CommandText}";

                foreach (SqlParameter parameter in command.Parameters)
                {
                    // A parameter whose name contains "parola" in any letter case, such as @Parola
                    // or @yeniParola, is logged as "***"; all other values are logged as given.
                    var value = (parameter.ParameterName ?? string.Empty).IndexOf("parola", StringComparison.OrdinalIgnoreCase) >= 0
                        ? "***"
                        : parameter.Value;

                    log += $"{Environment.NewLine} -- {parameter.ParameterName}: {value}";
                }

                _logger.Debug(log);
            }
        }
    }
}

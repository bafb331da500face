using System;
using System.IO;
using Microsoft.Data.Sqlite;

namespace RMESNG.Tests
{
    /// <summary>
    /// Paths in the checkout and SQLite files made from its scripts.
    /// </summary>
    public static class TestFiles
    {
        public static string RepositoryRoot
        {
            get
            {
                var folder = AppContext.BaseDirectory;
                while (!File.Exists(Path.Combine(folder, "RMESNG.sln")))
                {
                    folder = Path.GetDirectoryName(folder);
                }

                return folder;
            }
        }

        /// <summary>
        /// Creates a new SQLite file at path from a script of the checkout (e.g. stubs/logo.sql).
        /// </summary>
        public static void CreateDatabase(string path, string script)
        {
            SqliteConnection.ClearAllPools();
            File.Delete(path);
            Execute(path, File.ReadAllText(Path.Combine(RepositoryRoot, script)));
        }

        public static void Execute(string path, string sql) => Scalar(path, sql);

        /// <summary>Runs the SQL and returns the first column of its first row as text.</summary>
        public static string Scalar(string path, string sql)
        {
            using (var connection = new SqliteConnection($"Data Source={path}"))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    return Convert.ToString(command.ExecuteScalar(), System.Globalization.CultureInfo.InvariantCulture);
                }
            }
        }
    }
}

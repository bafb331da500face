/*
 * Applies EF Core migrations twice, with a restart of the SqlServerStandIn server in between, on
 * the same temporary SQLite file and port. It then checks that the movement table and the
 * migration history each hold exactly one entry.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Microsoft.EntityFrameworkCore;
using R_MES.NG.Data.EF;
using SqlServerStandIn;
using Xunit;

namespace RMESNG.Tests
{
    /// <summary>
    /// What the job tests do not cover of the production database: EF's migrations across a
    /// restart.
    /// </summary>
    public class StandInTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each run gets its own empty file.
        /// </summary>
        private readonly string _file = Path.Combine(Path.GetTempPath(), $"rmes-{Guid.NewGuid():N}.db");
        private readonly int _port;

        public StandInTests()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            _port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
        }

        private string ConnectionString => $"Server=127.0.0.1,{_port};Database=RMES;User Id=rmes;Password=rmes;Encrypt=False;TrustServerCertificate=True";

        private void Migrate()
        {
            var options = new DbContextOptionsBuilder<RMESDbContext>().UseSqlServer(ConnectionString).Options;
            using (var context = new RMESDbContext(options))
            {
                context.Database.Migrate();
            }
        }

        [Fact]
        public void MigrateCreatesTheMovementTableOnceAcrossARestart()
        {
            using (var server = new StandInServer(_port, _file, false))
            {
                server.Start();
                Migrate();
            }

            // Pooled connections still point at the stopped server, and without clearing them the
            // second Migrate could reuse a dead connection and fail.
            Microsoft.Data.SqlClient.SqlConnection.ClearAllPools();
            using (var server = new StandInServer(_port, _file, false))
            {
                server.Start();
                Migrate();
            }

            Assert.Equal("1", TestFiles.Scalar(_file, "SELECT COUNT(*) FROM sqlite_master WHERE name = 'OperatorHareketleri'"));
            // One history row means the second Migrate found the migration already recorded and
            // did not apply it again.
            Assert.Equal("1", TestFiles.Scalar(_file, "SELECT COUNT(*) FROM __EFMigrationsHistory"));
        }
    }
}

using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Data.SqlClient;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Configuration;
using R_MES.NG.Core.Cryptography;
using SqlServerStandIn;
using Xunit;

namespace RMESNG.Tests
{
    /// <summary>
    /// xUnit creates one ApiFixture for every test class in the "api" collection and disposes it
    /// after the last of them has run.
    /// </summary>
    [CollectionDefinition("api")]
    public class ApiCollection : ICollectionFixture<ApiFixture>
    {
    }

    /// <summary>
    /// The SQL Server stand-in on the port appsettings.json names, over a new SQLite file; the ERP
    /// SQLite file that appsettings.json names, made from stubs/logo.sql; and the API's own Startup
    /// in Production.
    /// </summary>
    public class ApiFixture : IDisposable
    {
        private readonly StandInServer _server;
        private readonly Factory _factory;

        public string RmesFile { get; } = Path.Combine(Path.GetTempPath(), $"rmes-{Guid.NewGuid():N}.db");
        public string ErpFile { get; }
        public HttpClient Client { get; }

        public ApiFixture()
        {
            var settings = new ConfigurationBuilder().SetBasePath(AppContext.BaseDirectory).AddJsonFile("appsettings.json").Build();
            var dataSource = new SqlConnectionStringBuilder(settings.GetConnectionString("RMES")).DataSource;
            // The port is the text after the first comma of Data Source, so "localhost,14330"
            // gives 14330; without a comma IndexOf returns -1 and the whole Data Source is parsed.
            _server = new StandInServer(int.Parse(dataSource.Substring(dataSource.IndexOf(',') + 1)), RmesFile, false);
            _server.Start();

            // GetFullPath resolves a relative Data Source against the current directory.
            ErpFile = Path.GetFullPath(new SqliteConnectionStringBuilder(settings.GetConnectionString("ERP")).DataSource);
            TestFiles.CreateDatabase(ErpFile, "stubs/logo.sql");

            _factory = new Factory();
            Client = _factory.CreateClient();
        }

        /// <summary>Runs SQL straight on the production database's SQLite file.</summary>
        public void Rmes(string sql) => TestFiles.Execute(RmesFile, sql);

        public string RmesScalar(string sql) => TestFiles.Scalar(RmesFile, sql);

        public void Erp(string sql) => TestFiles.Execute(ErpFile, sql);


        /// <summary>
        /// Adds a user whose password and permission text are stored encrypted, as the API expects.
        /// </summary>
        public void AddUser(int id, string name, string password, bool canUseApi, int defaultFirm = 0, int defaultPeriod = 0)
        {
            var crypto = new UserCryptoManager(id);
            // The permission string is 33 zeros followed by one flag, so the API flag is the
            // character at index 33, for example "0…01" when canUseApi is true.
            var yetki = new string('0', 33) + (canUseApi ? "1" : "0");
            // The password and the permission string are encrypted by a UserCryptoManager built
            // from this user id.
            Rmes($"INSERT INTO KULLANICI (ID, KULLANICI, SIFRE, YETKI, FIRMANO, DONEMNO) VALUES ({id}, '{name}', '{crypto.Encrypt(password)}', '{crypto.Encrypt(yetki)}', {defaultFirm}, {defaultPeriod})");
        }

        public JsonElement Get(string url, string token = null) => Json(Request(HttpMethod.Get, url, token));

        public JsonElement Post(string url, string json, string token) => Json(Request(HttpMethod.Post, url, token, json));

        public HttpResponseMessage Request(HttpMethod method, string url, string token, string json = null)
        {
            using (var request = new HttpRequestMessage(method, url))
            {
                if (token != null) request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                if (json != null) request.Content = new StringContent(json, System.Text.Encoding.UTF8, "application/json");
                // This blocks on the async send; the request is disposed once the response has
                // been received.
                return Client.SendAsync(request).Result;
            }
        }

        private static JsonElement Json(HttpResponseMessage response)
        {
            var body = response.Content.ReadAsStringAsync().Result;
            // A failing status stops the test with the status code and the body, for example "401:
            // …".
            Assert.True(response.IsSuccessStatusCode, $"{(int)response.StatusCode}: {body}");
            return JsonDocument.Parse(body).RootElement;
        }

        private int _lastUser = 1000;

        /// <summary>A token for a new user with the API permission and a right to firm 1.</summary>
        public string Token() => Token(System.Threading.Interlocked.Increment(ref _lastUser));

        public string Token(int userId)
        {
            AddUser(userId, $"user{userId}", "pw", true);
            Rmes($"INSERT INTO YETKI (TIP, DRM, FNO, REF) VALUES (1, 1, 1, {userId})");
            // The firm and period numbers in this query must match the YETKI row written just
            // above.
            return Get($"/api/kullanici/jetonal?kullaniciAdi=user{userId}&parola=pw&erpFirmaNo=1&erpDonemNo=1").GetProperty("token").GetString();
        }

        public void Dispose()
        {
            Client.Dispose();
            _factory.Dispose();
            _server.Stop();
        }

        private class Factory : WebApplicationFactory<R_MES.NG.UI.Program>
        {
            protected override void ConfigureWebHost(IWebHostBuilder builder)
            {
                // The API is hosted in the Production environment, which decides which
                // environment-specific settings it loads.
                builder.UseEnvironment("Production");
            }
        }
    }
}

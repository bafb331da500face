/*
 * Drives the user endpoints through the shared ApiFixture. Each test seeds users with AddUser and
 * YETKI rows with Rmes, then calls the endpoints over HTTP and checks the JSON or the status code.
 * The fixture and its databases are shared across the "api" collection, so every test uses its own
 * user numbers, 101 to 105, and no test's rows can satisfy another's checks.
 */
using System.Linq;
using System.Net;
using Xunit;

namespace RMESNG.Tests
{
    /// <summary>J1-J3: tokens, the user's ERP firms and the token check.</summary>
    [Collection("api")]
    public class SignInTests
    {
        private readonly ApiFixture _api;

        public SignInTests(ApiFixture api)
        {
            _api = api;
        }

        [Fact]
        public void JetonAlGivesATokenAndUsesTheDefaultFirmAndPeriod()
        {
            // User 101 has default firm 1 and period 1 and a YETKI row for firm 1, so a request
            // that sends zeros for both can still succeed.
            _api.AddUser(101, "ayse", "gizli", true, defaultFirm: 1, defaultPeriod: 1);
            _api.Rmes("INSERT INTO YETKI (TIP, DRM, FNO, REF) VALUES (1, 1, 1, 101)");

            var result = _api.Get("/api/kullanici/jetonal?kullaniciAdi=ayse&parola=gizli&erpFirmaNo=0&erpDonemNo=0");

            Assert.True(result.GetProperty("success").GetBoolean());
            // Three dot-separated parts is the shape of a JSON Web Token: header, payload and
            // signature.
            Assert.Equal(3, result.GetProperty("token").GetString().Split('.').Length);
        }

        [Fact]
        public void JetonAlRefusesAWrongPasswordAMissingPermissionAnUnassignedFirmAndNoFirm()
        {
            _api.AddUser(102, "mehmet", "gizli", false);
            _api.AddUser(103, "zeynep", "gizli", true);
            _api.Rmes("INSERT INTO YETKI (TIP, DRM, FNO, REF) VALUES (1, 1, 1, 102), (1, 1, 2, 103)");

            // A wrong password yields the literal body null rather than an error status.
            Assert.Equal("null", _api.Client.GetStringAsync("/api/kullanici/jetonal?kullaniciAdi=mehmet&parola=yanlis&erpFirmaNo=1&erpDonemNo=1").Result);
            Assert.Equal(HttpStatusCode.InternalServerError, _api.Client.GetAsync("/api/kullanici/jetonal?kullaniciAdi=mehmet&parola=gizli&erpFirmaNo=1&erpDonemNo=1").Result.StatusCode);
            // zeynep holds a YETKI row only for firm 2, so asking for firm 1 fails here, while
            // asking for firm 2 on the next line succeeds.
            Assert.Equal(HttpStatusCode.InternalServerError, _api.Client.GetAsync("/api/kullanici/jetonal?kullaniciAdi=zeynep&parola=gizli&erpFirmaNo=1&erpDonemNo=1").Result.StatusCode);
            Assert.True(_api.Get("/api/kullanici/jetonal?kullaniciAdi=zeynep&parola=gizli&erpFirmaNo=2&erpDonemNo=1").GetProperty("success").GetBoolean());
            // zeynep was added without defaults, so zeros leave no firm to use, and the reply
            // reports failure in its JSON instead of returning a 500.
            Assert.False(_api.Get("/api/kullanici/jetonal?kullaniciAdi=zeynep&parola=gizli&erpFirmaNo=0&erpDonemNo=0").GetProperty("success").GetBoolean());
        }

        [Fact]
        public void ErpFirmsAreThoseTheUserMaySee()
        {
            _api.Erp(@"
INSERT INTO L_CAPIFIRM (LOGICALREF, NR, NAME, TITLE) VALUES (1, 1, 'Bir', 'Bir A.Ş.'), (2, 2, 'İki', 'İki A.Ş.');
INSERT INTO L_CAPIPERIOD (LOGICALREF, NR, FIRMNR, BEGDATE, ENDDATE, ACTIVE) VALUES (1, 1, 1, '2024-01-01T00:00:00Z', '2024-12-31T00:00:00Z', 0);");
            _api.AddUser(1, "admin", "yonetici", true);
            _api.AddUser(104, "ali", "gizli", true);
            _api.Rmes("INSERT INTO YETKI (TIP, DRM, FNO, REF) VALUES (1, 1, 2, 104)");

            var admin = _api.Get("/api/kullanici/erp/firma?kullaniciAdi=admin&parola=yonetici");
            var ali = _api.Get("/api/kullanici/erp/firma?kullaniciAdi=ali&parola=gizli");

            // admin has no YETKI row in this test yet gets both firms, ordered by number, with
            // their periods under donemler.
            Assert.Equal(new[] { 1, 2 }, admin.EnumerateArray().Select(x => x.GetProperty("numara").GetInt32()));
            Assert.Equal(1, admin[0].GetProperty("donemler")[0].GetProperty("numara").GetInt32());
            Assert.Equal("İki", Assert.Single(ali.EnumerateArray()).GetProperty("ad").GetString());
        }

        [Fact]
        public void OAuthNeedsAValidToken()
        {
            Assert.Equal(HttpStatusCode.Unauthorized, _api.Client.GetAsync("/api/kullanici/oauth").Result.StatusCode);
            // A fixture token for number 105 passes, though no user 105 was added.
            Assert.True(_api.Get("/api/kullanici/oauth", _api.Token(105)).GetBoolean());
        }
    }
}

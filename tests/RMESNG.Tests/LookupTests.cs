/*
 * Drives the lookup endpoints of the running API through the shared ApiFixture. Each test inserts
 * rows into the RMES tables with raw SQL, calls a GET route with the fixture's token and checks
 * the JSON that comes back. The fixture is shared across the "api" collection, so each test uses
 * its own id range to keep its rows apart from those of other tests.
 */
using System.Linq;
using System.Net;
using Xunit;

namespace RMESNG.Tests
{
    /// <summary>J4-J12: departments, operators, stations and operations.</summary>
    [Collection("api")]
    public class LookupTests
    {
        private readonly ApiFixture _api;
        private readonly string _token;

        /// <summary>
        /// The token is fetched once per test instance and sent with every request.
        /// </summary>
        public LookupTests(ApiFixture api)
        {
            _api = api;
            _token = api.Token();
        }

        [Fact]
        public void DepartmentIsFoundByCardCodeAndByPassword()
        {
            _api.Rmes("INSERT INTO BOLUM (ID, ACK, KARTKODU, PAROLA, AKTIF) VALUES (11, 'Montaj', 'B-11', 'p11', 1)");

            // Both routes, one keyed by KARTKODU and one by PAROLA, must give the same department.
            // AKTIF 1 reads as aktif true.
            foreach (var url in new[] { "/api/bolum/kartkodu/B-11", "/api/bolum/parola/p11" })
            {
                var bolum = _api.Get(url, _token);
                Assert.Equal(11, bolum.GetProperty("id").GetInt32());
                Assert.Equal("Montaj", bolum.GetProperty("ad").GetString());
                Assert.Equal("B-11", bolum.GetProperty("kartKodu").GetString());
                Assert.True(bolum.GetProperty("aktif").GetBoolean());
            }
        }

        [Fact]
        public void DepartmentOperatorsAreFoundByCardCodeAndByPassword()
        {
            _api.Rmes(@"
INSERT INTO BOLUM (ID, ACK, KARTKODU, PAROLA, AKTIF) VALUES (12, 'Boya', 'B-12', 'p12', 1), (13, 'Bos', 'B-13', 'p13', 1);
INSERT INTO OPERATOR (NO, OPERATOR, KARTKODU, PAROLA, AKTIF) VALUES (121, 'Can', 'O-121', 'o121', 'E'), (122, 'Ece', 'O-122', 'o122', 'E'), (123, 'Baska', 'O-123', 'o123', 'E');
INSERT INTO BOLUMOPERATOR (BOLUMID, OPRTID) VALUES (12, 121), (12, 122), (12, 129);");

            // Only operators linked through BOLUMOPERATOR are returned. Operator 123 has no link,
            // and the link to 129 points at no operator, so the list holds Can and Ece alone.
            foreach (var url in new[] { "/api/bolum/operator/kartkodu/B-12", "/api/bolum/operator/parola/p12" })
            {
                var operatorler = _api.Get(url, _token).EnumerateArray().Select(x => x.GetProperty("ad").GetString()).OrderBy(x => x);
                Assert.Equal(new[] { "Can", "Ece" }, operatorler);
            }

            // A department without operators has an empty list.
            Assert.Empty(_api.Get("/api/bolum/operator/kartkodu/B-13", _token).EnumerateArray());
            Assert.Empty(_api.Get("/api/bolum/operator/parola/p13", _token).EnumerateArray());
        }

        [Fact]
        public void OperatorIsFoundByCardCodeAndByPassword()
        {
            _api.Rmes("INSERT INTO OPERATOR (NO, OPERATOR, KARTKODU, PAROLA, AKTIF) VALUES (131, 'Deniz', 'O-131', 'o131', 'E')");

            Assert.Equal(131, _api.Get("/api/operator/kartkodu/O-131", _token).GetProperty("id").GetInt32());
            Assert.Equal("Deniz", _api.Get("/api/operator/parola/o131", _token).GetProperty("ad").GetString());
        }

        [Fact]
        public void StationIsFoundById()
        {
            // ACT is stored the other way round: 0 here reads as aktif true.
            _api.Rmes("INSERT INTO IST (ID, NO, ACK, OZKOD, ACT) VALUES (14, 4, 'Pres', 'PR', 0)");

            var istasyon = _api.Get("/api/istasyon/14", _token);

            Assert.Equal("Pres", istasyon.GetProperty("ad").GetString());
            Assert.True(istasyon.GetProperty("aktif").GetBoolean());
        }

        [Fact]
        public void StationOperationsComeWithTheirOperationAndStation()
        {
            // The URTROY row ties production 150, operation 151, station 15 and route 15 together.
            // START 1 and DRM 0 make it ready, so it is listed.
            _api.Rmes(@"
INSERT INTO IST (ID, NO, ACK, ACT) VALUES (15, 5, 'Kaynak', 0);
INSERT INTO OPERASYON (ID, NO, ACK, ACT) VALUES (151, 1, 'Kaynatma', 0);
INSERT INTO ROTA (ID, SRC) VALUES (15, 1);
INSERT INTO URETIM (ID, FIRMNR, UNO) VALUES (150, 1, 'U-150');
INSERT INTO URTROY (ID, URTREF, OPRSSIRA, OPRSID, ISTID, DRM, ROTAID, START) VALUES (1501, 150, 1, 151, 15, 0, 15, 1);");

            // The single result carries nested operasyon and istasyon objects filled from
            // OPERASYON and IST.
            var operasyon = Assert.Single(_api.Get("/api/istasyon/15/operasyon", _token).EnumerateArray());

            Assert.Equal(1501, operasyon.GetProperty("id").GetInt32());
            Assert.Equal("Kaynatma", operasyon.GetProperty("operasyon").GetProperty("ad").GetString());
            Assert.Equal("Kaynak", operasyon.GetProperty("istasyon").GetProperty("ad").GetString());
        }

        [Fact]
        public void StationOperationsAreOnlyThoseReadyToWork()
        {
            // All candidates sit at station 16 except 1605, which is at station 99 and so is never
            // listed. As the completed step before 1606, it still lets 1606 through.
            _api.Rmes(@"
INSERT INTO ROTA (ID, SRC) VALUES (161, 1), (162, 0);
INSERT INTO URETIM (ID, FIRMNR) VALUES (160, 1), (161, 1), (162, 1), (163, 2);
INSERT INTO URTROY (ID, URTREF, OPRSSIRA, OPRSID, ISTID, DRM, ROTAID, START, STARTDATE) VALUES
  (1601, 160, 1, 1, 16, 0, 161, 1, NULL),
  (1602, 160, 2, 1, 16, 0, 161, 1, NULL),
  (1603, 161, 1, 1, 16, 2, 161, 1, NULL),
  (1604, 161, 2, 1, 16, 4, 161, 1, NULL),
  (1605, 162, 1, 1, 99, 2, 161, 1, NULL),
  (1606, 162, 2, 1, 16, 1, 161, 1, NULL),
  (1607, 162, 3, 1, 16, 0, 162, 1, NULL),
  (1608, 162, 4, 1, 16, 0, 162, 2, '2000-01-01 00:00:00.0000000'),
  (1609, 162, 5, 1, 16, 0, 162, 2, '2999-01-01 00:00:00.0000000'),
  (1610, 162, 6, 1, 16, 0, 162, 0, NULL),
  (1611, 163, 1, 1, 16, 0, 161, 1, NULL);");

            var hazir = _api.Get("/api/istasyon/16/operasyon", _token).EnumerateArray().Select(x => x.GetProperty("id").GetInt32()).OrderBy(x => x);

            // 1602: predecessor not done; 1603 completed; 1604 parked; 1609 due later; 1610 not
            // started; 1611 another firm.
            Assert.Equal(new[] { 1601, 1606, 1607, 1608 }, hazir);
        }

        [Fact]
        public void OperationsAreFoundByAListOfReferences()
        {
            // Operation 171 lasts 2 hours 30 minutes with FASON 1 and ACT 0. Operation 172 has ACT
            // 1, which reads as inactive.
            _api.Rmes("INSERT INTO OPERASYON (ID, NO, ACK, FASON, SUREGUN, SURESAAT, SUREDAKIKA, SURESANIYE, ACT) VALUES (171, 1, 'Kesim', 1, 0, 2, 30, 0, 0), (172, 2, 'Delme', 0, 0, 0, 0, 0, 1)");

            var operasyonlar = _api.Get("/api/operasyon/referanslar/171,172", _token).EnumerateArray().OrderBy(x => x.GetProperty("id").GetInt32()).ToList();

            Assert.Equal(new[] { "Kesim", "Delme" }, operasyonlar.Select(x => x.GetProperty("ad").GetString()));
            Assert.True(operasyonlar[0].GetProperty("fasonMu").GetBoolean());
            // planlananSureDakika carries the minute field alone, 30, not the 150 minutes of the
            // whole duration.
            Assert.Equal(30, operasyonlar[0].GetProperty("planlananSureDakika").GetInt32());
            Assert.False(operasyonlar[1].GetProperty("aktif").GetBoolean());

            // A reference list with an empty entry and a non-number is refused with 400.
            Assert.Equal(HttpStatusCode.BadRequest, _api.Request(System.Net.Http.HttpMethod.Get, "/api/operasyon/referanslar/1,,x", _token).StatusCode);
        }
    }
}

/*
 * Posts operator movements to the API and checks the OperatorHareketleri rows written, counting
 * matches with a scalar query through the shared ApiFixture. Each test uses its own id range in
 * the shared database, so its counts see only its own rows.
 */
using Xunit;

namespace RMESNG.Tests
{
    /// <summary>J13-J14: operator movements written through EF into OperatorHareketleri.</summary>
    [Collection("api")]
    public class MovementTests
    {
        private readonly ApiFixture _api;
        private readonly string _token;

        public MovementTests(ApiFixture api)
        {
            _api = api;
            _token = api.Token();
        }

        /// <summary>
        /// The count comes back as text, so the asserts compare against strings such as "4".
        /// </summary>
        private string Count(string where) => _api.RmesScalar("SELECT COUNT(*) FROM OperatorHareketleri WHERE " + where);

        [Fact]
        public void MovementsAreAddedPerOperatorAndOperation()
        {
            _api.Rmes("INSERT INTO URTROY (ID, URTREF, OPRSSIRA, OPRSID, ISTID, DRM) VALUES (3101, 310, 1, 311, 31, 0), (3102, 310, 2, 312, 31, 0)");

            Assert.True(_api.Post("/api/operator/hareketler/ekle", "{\"operatorReferanslari\":[3111,3112],\"uretimOperasyonReferanslari\":[3101,3102],\"islem\":1}", _token).GetBoolean());

            // Two operators times two production operations give four rows. Each row copies
            // UretimId and IstasyonId from the URTROY row's URTREF and ISTID, and OperasyonId from
            // OPRSID.
            Assert.Equal("4", Count("UretimOperasyonId IN (3101, 3102) AND Tur = 1 AND UretimId = 310 AND IstasyonId = 31"));
            Assert.Equal("1", Count("UretimOperasyonId = 3102 AND OperatorId = 3112 AND OperasyonId = 312"));
        }

        [Fact]
        public void AnUnchangedPairIsSkippedAndTheOthersStillGetTheirs()
        {
            _api.Rmes("INSERT INTO URTROY (ID, URTREF, OPRSSIRA, OPRSID, ISTID, DRM) VALUES (3201, 320, 1, 321, 32, 0)");
            _api.Post("/api/operator/hareketler/ekle", "{\"operatorReferanslari\":[3211],\"uretimOperasyonReferanslari\":[3201],\"islem\":1}", _token);

            // Operator 3211 already has islem 1 on 3201, so this post adds a row only for 3212.
            // The next post switches 3211 to islem 0 and adds its second row.
            _api.Post("/api/operator/hareketler/ekle", "{\"operatorReferanslari\":[3211,3212],\"uretimOperasyonReferanslari\":[3201],\"islem\":1}", _token);
            _api.Post("/api/operator/hareketler/ekle", "{\"operatorReferanslari\":[3211],\"uretimOperasyonReferanslari\":[3201],\"islem\":0}", _token);

            Assert.Equal("2", Count("UretimOperasyonId = 3201 AND OperatorId = 3211"));
            Assert.Equal("1", Count("UretimOperasyonId = 3201 AND OperatorId = 3212"));
        }

        [Fact]
        public void EveryReadyOperationOfAStationGetsTheMovement()
        {
            _api.Rmes(@"
INSERT INTO ROTA (ID, SRC) VALUES (34, 0);
INSERT INTO URETIM (ID, FIRMNR) VALUES (340, 1);
INSERT INTO URTROY (ID, URTREF, OPRSSIRA, OPRSID, ISTID, DRM, ROTAID, START) VALUES
  (3401, 340, 1, 341, 34, 0, 34, 1), (3402, 340, 2, 342, 34, 1, 34, 1), (3403, 340, 3, 343, 34, 2, 34, 1);");

            // Only the station's ready operations get the movement: 3401, waiting, and 3402,
            // started, each gain a row. 3403, with DRM 2, gets none.
            Assert.True(_api.Post("/api/operator/hareketler/istasyondaki-tum-operasyonlara-ekle", "{\"istasyonId\":34,\"operatorReferanslari\":[3411],\"islem\":0}", _token).GetBoolean());

            Assert.Equal("2", Count("UretimOperasyonId IN (3401, 3402) AND OperatorId = 3411 AND Tur = 0"));
            Assert.Equal("0", Count("UretimOperasyonId = 3403"));
        }
    }
}

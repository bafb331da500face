/*
 * Exercises the report endpoints through the shared ApiFixture: the perspektif dashboard,
 * serial/lot tracing across the RMES and ERP databases, the production and sub-production reports,
 * the spreadsheet export and the HTML error page. Tests insert fixed-id rows with raw SQL. The
 * serial/lot and production data sets are each used by two tests, so a lock and static flags make
 * sure each set is inserted only once. The perspektif tests use their own firm numbers, so their
 * counts ignore other tests' productions.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Xml.Linq;
using Xunit;

namespace RMESNG.Tests
{
    /// <summary>J15-J20: the dashboard, serial/lot tracing, the Excel export and the error page.</summary>
    [Collection("api")]
    public class ReportTests
    {
        private readonly ApiFixture _api;
        private readonly string _token;

        public ReportTests(ApiFixture api)
        {
            _api = api;
            _token = api.Token();
        }

        /// <summary>
        /// Send returns the raw response, for tests that check status codes, headers or the body
        /// text rather than parsed JSON.
        /// </summary>
        private HttpResponseMessage Send(HttpMethod method, string url, string json = null) => _api.Request(method, url, _token, json);

        [Fact]
        public void PerspektifCountsProductionsAndSumsHours()
        {
            // Firm 7 has five productions. With the range set to one month, 5004 is dated outside
            // it and left out, so four remain: 2 waiting, 1 started and 1 completed.
            _api.Rmes(@"
INSERT INTO URETIM (ID, FIRMNR, DRM, ETARIH) VALUES
  (5001, 7, 0, '2025-06-10 00:00:00.0000000'), (5002, 7, 1, '2025-06-11 00:00:00.0000000'), (5003, 7, 2, '2025-06-12 00:00:00.0000000'),
  (5004, 7, 2, '2025-08-01 00:00:00.0000000'), (5005, 7, 3, '2025-06-15 00:00:00.0000000');
INSERT INTO OPERASYON (ID, ACK) VALUES (5011, 'Torna');
INSERT INTO IST (ID, ACK) VALUES (5012, 'Tezgah');
INSERT INTO OPERATOR (NO, OPERATOR) VALUES (5021, 'Oya'), (5022, 'Efe');
INSERT INTO URTROY (ID, URTREF, OPRSID, ISTID, SUREGUN, SURESAAT, SUREDAKIKA, SURESANIYE) VALUES (5031, 5003, 5011, 5012, 0, 3, 90, 0);
INSERT INTO OPRSHRKT (OPRSID, ISTID, URTREF, GECENZAMANTURU, OPRTLST, SUREGUN, SURESAAT, SUREDAKIKA, SURESANIYE) VALUES (5011, 5012, 5003, 0, '5021, 5022', 0, 2, 0, 0);
INSERT INTO URETIMMAMUL (ID, UREF, MKOD, MACK, MIKTAR, CARPAN1, CARPAN2) VALUES (5041, 5003, 'M-50', 'Mamul', 5, 1, 1);
INSERT INTO URETIMDETAY (Id, URREF, TUR, KOD, ACK, MIKTAR, CARPAN1, CARPAN2) VALUES (5051, 5003, 1, 'S-50', 'Sarf', 6, 2, 1);");

            var rapor = _api.Get("/api/report/perspektif?ERPFirmaNo=7&Tarih=BelirtilenTarih&BaslangicTarihi=2025-06-01&BitisTarihi=2025-06-30", _token);

            Assert.Equal(2, rapor.GetProperty("uretimAdediBeklemede").GetInt32());
            Assert.Equal(1, rapor.GetProperty("uretimAdediBasladi").GetInt32());
            Assert.Equal(1, rapor.GetProperty("uretimAdediTamamlandi").GetInt32());
            Assert.Equal(4, rapor.GetProperty("uretimAdediToplam").GetInt32());
            var operasyon = Assert.Single(rapor.GetProperty("operasyonToplamSureleri").EnumerateArray());
            // Planned time for operation 5031 is 3 hours plus 90 minutes, four and a half hours,
            // and is reported as 4 whole hours. The actual 2 hours come from the OPRSHRKT row.
            Assert.Equal(4, operasyon.GetProperty("toplamPlanlananSureSaat").GetInt32());
            Assert.Equal(2, operasyon.GetProperty("toplamGerceklesenSureSaat").GetInt32());
            Assert.Equal("Tezgah", Assert.Single(rapor.GetProperty("istasyonToplamSureleri").EnumerateArray()).GetProperty("istasyonAdi").GetString());
            // Only ids 5021 to 5029 are kept, since other tests in the collection can add
            // operators to the same database.
            var personeller = rapor.GetProperty("personelToplamSureleri").EnumerateArray().Where(x => x.GetProperty("personelId").GetInt32() > 5020 && x.GetProperty("personelId").GetInt32() < 5030).ToList();
            Assert.Equal(new[] { "Oya", "Efe" }, personeller.OrderBy(x => x.GetProperty("personelId").GetInt32()).Select(x => x.GetProperty("personelAdi").GetString()));
            // Both operators in OPRTLST get the full 2 hours each, not a share of them.
            Assert.All(personeller, x => Assert.Equal(2, x.GetProperty("toplamCalismaSuresiSaat").GetInt32()));
            Assert.Equal(5, Assert.Single(rapor.GetProperty("enCokUretilenMalzemeler").EnumerateArray()).GetProperty("miktar").GetDouble());
            // The consumption of 6 with CARPAN1 2 and CARPAN2 1 is reported as 3. The product of
            // 5, with both factors 1, stays 5.
            Assert.Equal(3, Assert.Single(rapor.GetProperty("enCokSarfEdilenMalzemeler").EnumerateArray()).GetProperty("miktar").GetDouble());
        }

        [Fact]
        public void PerspektifDateChoicesTakeTheCurrentPeriod()
        {
            // Noon today falls inside the current day, week, month and year. So every date choice
            // counts production 5901 and never the old 5902.
            var bugun = DateTime.Now.Date.AddHours(12).ToString("yyyy-MM-dd HH:mm:ss.fffffff");
            _api.Rmes($"INSERT INTO URETIM (ID, FIRMNR, DRM, ETARIH) VALUES (5901, 9, 2, '{bugun}'), (5902, 9, 0, '2001-01-01 00:00:00.0000000')");

            foreach (var tarih in new[] { "BuGun", "BuHafta", "BuAy", "BuYil" })
            {
                var rapor = _api.Get($"/api/report/perspektif?ERPFirmaNo=9&Tarih={tarih}", _token);
                Assert.Equal(1, rapor.GetProperty("uretimAdediToplam").GetInt32());
                Assert.Equal(1, rapor.GetProperty("uretimAdediTamamlandi").GetInt32());
            }

            // A given date range without dates sets no bound.
            Assert.Equal(2, _api.Get("/api/report/perspektif?ERPFirmaNo=9&Tarih=BelirtilenTarih", _token).GetProperty("uretimAdediToplam").GetInt32());
        }

        /// <summary>
        /// Once guards both flags, so each shared data set is inserted only by the first test that
        /// asks for it. A second call would insert the same fixed ids again.
        /// </summary>
        private static readonly object Once = new object();
        private static bool _serialLotData, _productions;

        private void AddSerialLotData()
        {
            lock (Once)
            {
                if (_serialLotData) return;
                _serialLotData = true;
            }

            // The ERP side has item 6002 with 42 on hand and one lot card, LOT-60. Two slips move
            // the lot: a sarf slip and, a day later, a satınalma slip, whose STLINE rows have
            // SOURCEINDEX 3 and 1.
            _api.Erp(@"
INSERT INTO LG_001_ITEMS (LOGICALREF, CODE, NAME) VALUES (6002, 'MAL-60', 'Malzeme 60');
INSERT INTO LG_001_UNITSETL (LOGICALREF, CODE, NAME) VALUES (6005, 'ADET', 'Adet');
INSERT INTO LV_001_01_GNTOTST (STOCKREF, INVENNO, ONHAND) VALUES (6002, -1, 42);
INSERT INTO LG_001_01_SERILOTN (LOGICALREF, ITEMREF, SLTYPE, CODE) VALUES (6001, 6002, 1, 'LOT-60');
INSERT INTO LG_001_01_STFICHE (LOGICALREF, TRCODE, FICHENO, DOCODE, DATE_, FTIME) VALUES
  (6100, 12, 'SF-60', 'B-60', '2025-05-02T00:00:00Z', 0), (6101, 1, 'AI-60', 'B-61', '2025-05-03T00:00:00Z', 0);
INSERT INTO LG_001_01_STLINE (LOGICALREF, STFICHEREF, AMOUNT, SOURCEINDEX) VALUES (6200, 6100, 4, 3), (6201, 6101, 6, 1);
INSERT INTO LG_001_01_SLTRANS (LOGICALREF, STFICHEREF, STTRANSREF, SLREF, SLTYPE, ITEMREF, UOMREF, AMOUNT, DATE_) VALUES
  (6300, 6100, 6200, 6001, 1, 6002, 6005, 4, '2025-05-02T00:00:00Z'), (6301, 6101, 6201, 6001, 1, 6002, 6005, 6, '2025-05-03T00:00:00Z');");
            // The RMES production U-6010 makes the lot and is linked through LFREF to sarf slip
            // 6100. It has two operations, one completed and one started.
            _api.Rmes(@"
INSERT INTO URETIM (ID, FIRMNR, DRM, UNO, ETARIH, ESAAT) VALUES (6010, 1, 2, 'U-6010', '2025-05-01 00:00:00.0000000', '08:30');
INSERT INTO LFREF (UREF, LFREF) VALUES (6010, 6100);
INSERT INTO URETIMMAMUL (ID, UREF, MREF, MKOD, MACK, MBIRIM, MIKTAR) VALUES (6011, 6010, 6002, 'MAL-60', 'Malzeme 60', 'ADET', 10);
INSERT INTO SERILOTN (ID, SLTYPE, MREF, KOD, MIKTAR, UREF, TIP, UTREF) VALUES (6012, 1, 6002, 'LOT-60', 10, 6010, 1, '6011');
INSERT INTO OPERASYON (ID, ACK) VALUES (6021, 'Kesim'), (6022, 'Paket');
INSERT INTO URTROY (ID, URTREF, OPRSSIRA, OPRSID, DRM) VALUES (6031, 6010, 1, 6021, 2), (6032, 6010, 2, 6022, 1);");
        }

        [Fact]
        public void IzlemeListsProductionThenTheRequestedSlips()
        {
            AddSerialLotData();

            // With FisTurleri=2 and no operation rows, the production row comes first, followed
            // only by the sarf slip.
            var rows = _api.Get("/api/report/serilot/izleme?Kod=LOT-60&FisTurleri=2&OperasyonlariGoster=false", _token).EnumerateArray().ToList();

            Assert.Equal(2, rows.Count);
            Assert.Equal("Üretim", rows[0].GetProperty("islemTuru").GetString());
            // The production date is written as day.month.year and joined with ESAAT.
            Assert.Equal("01.05.2025 08:30", rows[0].GetProperty("tarih").GetString());
            Assert.Equal("MAL-60", rows[0].GetProperty("malzemeKodu").GetString());
            // Stock comes from the ONHAND figure of the item's GNTOTST row.
            Assert.Equal(42, rows[0].GetProperty("stokMiktari").GetDouble());
            Assert.Equal("Sarf Fişi", rows[1].GetProperty("islemTuru").GetString());
            Assert.Equal("Çıkış", rows[1].GetProperty("durum").GetString());
            // The description names U-6010 because LFREF ties slip 6100 to it. The warehouse shows
            // the line's SOURCEINDEX, 3.
            Assert.Equal("Üretim No: U-6010", rows[1].GetProperty("aciklama").GetString());
            Assert.Equal("ADET", rows[1].GetProperty("birim").GetString());
            Assert.Equal("3", rows[1].GetProperty("ambar").GetString());
        }

        [Fact]
        public void IzlemeSlipFlagsAndOperationRows()
        {
            AddSerialLotData();

            var both = _api.Get("/api/report/serilot/izleme?Kod=LOT-60&FisTurleri=10&OperasyonlariGoster=true", _token).EnumerateArray().ToList();
            var none = _api.Get("/api/report/serilot/izleme?Kod=LOT-60&FisTurleri=0", _token).EnumerateArray().ToList();

            // FisTurleri=10 adds the satınalma slip to the sarf slip, and OperasyonlariGoster=true
            // puts one row per operation where the single production row was. With FisTurleri=0,
            // only the production row is left.
            Assert.Equal(new[] { "Üretim - Kesim", "Üretim - Paket", "ERP", "ERP" }, both.Select(x => x.GetProperty("kaynak").GetString()));
            Assert.Equal(new[] { "Tamamlandı", "Başladı", "Çıkış", "Giriş" }, both.Select(x => x.GetProperty("durum").GetString()));
            Assert.Equal("Satınalma İrsaliyesi", both[3].GetProperty("islemTuru").GetString());
            Assert.Equal("Üretim", Assert.Single(none).GetProperty("kaynak").GetString());
        }

        private void AddProductions()
        {
            lock (Once)
            {
                if (_productions) return;
                _productions = true;
            }

            // U-8010 and U-8020 are children of U-8000 through ANAURETIMID. Through UTREF, the
            // SERILOTN rows tie lot L-8011 to product row 8011 with TIP 1, and lot L-8012 to
            // consumption row 8012 with TIP 2.
            _api.Rmes(@"
INSERT INTO URETIM (ID, FIRMNR, UNO, ANAURETIMID) VALUES (8000, 1, 'U-8000', NULL), (8010, 1, 'U-8010', 8000), (8020, 1, 'U-8020', 8000);
INSERT INTO URETIMMAMUL (ID, UREF, MKOD, MIKTAR) VALUES (8011, 8010, 'M-8011', 3), (8021, 8020, 'M-8021', 1);
INSERT INTO URETIMDETAY (Id, URREF, TUR, KOD, MIKTAR) VALUES (8012, 8010, 1, 'S-8012', 2);
INSERT INTO SERILOTN (ID, SLTYPE, KOD, MIKTAR, UREF, TIP, UTREF) VALUES (8013, 1, 'L-8011', 3, 8010, 1, '8011'), (8014, 1, 'L-8012', 2, 8010, 2, '8012');");
        }

        [Fact]
        public void UretimReportHasProductsConsumptionsAndTheParent()
        {
            AddProductions();

            // The report resolves the parent number through ANAURETIMID and pairs each product and
            // consumption line with its lot.
            var rapor = _api.Get("/api/report/serilot/uretim/U-8010", _token);

            Assert.Equal("U-8000", rapor.GetProperty("anaUretimNo").GetString());
            var mamul = Assert.Single(rapor.GetProperty("mamuller").EnumerateArray());
            Assert.Equal("M-8011", mamul.GetProperty("kod").GetString());
            Assert.Equal("L-8011", mamul.GetProperty("seriLotNo").GetString());
            var sarf = Assert.Single(rapor.GetProperty("sarflar").EnumerateArray());
            Assert.Equal("S-8012", sarf.GetProperty("kod").GetString());
            Assert.Equal("L-8012", sarf.GetProperty("seriLotNo").GetString());

            var bilinmeyen = Send(HttpMethod.Get, "/api/report/serilot/uretim/U-YOK");
            // An unknown production number gives 204 No Content with an empty body, not an error.
            Assert.Equal(HttpStatusCode.NoContent, bilinmeyen.StatusCode);
            Assert.Empty(bilinmeyen.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void AltUretimlerAreFilteredByTheConsumedMaterial()
        {
            AddProductions();

            var hepsi = _api.Get("/api/report/serilot/alturetimler/U-8000", _token).EnumerateArray();
            var filtreli = _api.Get("/api/report/serilot/alturetimler/U-8000?sarfMalzemeKodu=M-8021", _token).EnumerateArray();

            Assert.Equal(new[] { "U-8010", "U-8020" }, hepsi.Select(x => x.GetProperty("uretimNo").GetString()).OrderBy(x => x));
            // The filter keeps only U-8020, the child whose product row is M-8021. So the
            // consumed-material code selects the child that makes that material.
            Assert.Equal("U-8020", Assert.Single(filtreli).GetProperty("uretimNo").GetString());
        }

        [Fact]
        public void ExportGivesASpreadsheetWithAHeaderRow()
        {
            // Rows and cells are read in the SpreadsheetML namespace the export writes.
            XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";
            var response = Send(HttpMethod.Post, "/api/report/serilot/export/xls", "[{\"c0\":\"LOT-1\",\"c1\":\"12.05.2025\",\"c12\":\"son\"}]");
            var empty = Send(HttpMethod.Post, "/api/report/serilot/export/xls", "[]");

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Equal("Rapor.xls", response.Content.Headers.ContentDisposition.FileName);
            var rows = XDocument.Parse(response.Content.ReadAsStringAsync().Result).Descendants(ss + "Row").ToList();
            Assert.Equal(2, rows.Count);
            Assert.Equal("Header 0", rows[0].Elements().First().Value);
            // Every data row has 13 cells, c0 to c12, even though the posted object sets only c0,
            // c1 and c12.
            Assert.Equal(13, rows[1].Elements(ss + "Cell").Count());
            Assert.Equal("LOT-1", rows[1].Elements().First().Value);
            Assert.Equal("son", rows[1].Elements().Last().Value);
            // An empty array still gives the header row, and nothing more.
            Assert.Single(XDocument.Parse(empty.Content.ReadAsStringAsync().Result).Descendants(ss + "Row"));
        }

        [Fact]
        public void AnUnhandledErrorGetsTheErrorPage()
        {
            // No test here inserts station 0 or production operation 999999. Both requests are
            // expected to fail with 500, served as an HTML page that shows a request id.
            foreach (var response in new[]
            {
                Send(HttpMethod.Get, "/api/istasyon/0"),
                Send(HttpMethod.Post, "/api/operator/hareketler/ekle", "{\"operatorReferanslari\":[1],\"uretimOperasyonReferanslari\":[999999],\"islem\":1}"),
            })
            {
                Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
                Assert.Equal("text/html", response.Content.Headers.ContentType.MediaType);
                Assert.Contains("Request ID:", response.Content.ReadAsStringAsync().Result);
            }
        }
    }
}

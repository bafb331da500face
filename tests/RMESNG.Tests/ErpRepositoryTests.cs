/*
 * Runs the ERP repositories of LogoRepositoryContext, and in one test the Logo context under it,
 * against a fresh SQLite file. Each test inserts rows straight into the Logo-named tables through
 * TestFiles.Execute and checks what the repositories map them to. The checks cover how slip TRCODE
 * values and SLTYPE values become enum members, how serial/lot movements are filtered by code and
 * date, how firms gather their periods, and that the Logo text helpers keep Turkish letters.
 */
using System;
using System.IO;
using System.Linq;
using R_MES.NG.Data.Logo.Repositories;
using R_MES.NG.Models.ERP;
using R_MES.NG.Models.ERP.Filter;
using Xunit;

namespace RMESNG.Tests
{
    /// <summary>
    /// 005's repositories over 002 on a SQLite ERP file made from stubs/logo.sql (firm 1, period 1).
    /// </summary>
    public class ErpRepositoryTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own uniquely named
        /// file and never sees rows inserted by other tests.
        /// </summary>
        private readonly string _file = Path.Combine(Path.GetTempPath(), $"erp-{Guid.NewGuid():N}.db");
        private readonly LogoRepositoryContext _context;

        public ErpRepositoryTests()
        {
            // The database is built from the script before the context is opened on the same file
            // path.
            TestFiles.CreateDatabase(_file, "stubs/logo.sql");
            _context = new LogoRepositoryContext($"Data Source={_file}");
        }

        [Fact]
        public void EachSlipCodeReachesItsOwnType()
        {
            var codes = new (short code, StokFisiTuru tur)[]
            {
                (1, StokFisiTuru.SatinalmaIrsaliyesi), (3, StokFisiTuru.SatisIadeIrsaliyesi), (6, StokFisiTuru.SatinalmaIadeIrsaliyesi),
                (8, StokFisiTuru.SatisIrsaliyesi), (11, StokFisiTuru.FireFisi), (12, StokFisiTuru.SarfFisi), (13, StokFisiTuru.UretimdenGirisFisi),
                (14, StokFisiTuru.DevirFisi), (25, StokFisiTuru.AmbarFisi), (50, StokFisiTuru.SayimFazlasiFisi), (51, StokFisiTuru.SayimEksigiFisi),
                (7, StokFisiTuru.Diger),
            };
            foreach (var (code, _) in codes)
            {
                // LOGICALREF is set equal to the trade code, so the lookup below can fetch each
                // slip by that code. Code 7 has no member of its own and falls to Diger.
                TestFiles.Execute(_file, $"INSERT INTO LG_001_01_STFICHE (LOGICALREF, TRCODE, FICHENO, DOCODE, DATE_, FTIME) VALUES ({code}, {code}, 'F{code}', 'B{code}', '2024-03-05T00:00:00Z', 0)");
            }

            foreach (var (code, tur) in codes)
            {
                var fis = _context.StokFisiRepository.IdIleBul(1, 1, code);
                Assert.Equal(tur, fis.Tur);
                Assert.Equal($"F{code}", fis.FisNo);
            }

            var logo = new Logo.LogoContext($"Data Source={_file}");
            // The Logo context is reached through firm 1 and period 1. Of the inserted slips, only
            // F12 carries the SarfFisi code 12, so it is the one returned as the last added slip
            // of that type.
            Assert.Equal("F12", logo.GetFirmContext(1).GetPeriodContext(1).STFICHE.SonEklenenStokFisiniAl(Logo.Models.STFICHE_TRCODE.SarfFisi).FICHENO);
        }

        [Fact]
        public void LogoTextHelpersKeepTurkishLetters()
        {
            var document = new Logo.Core.Text.DocumentTextHelper();

            Assert.Equal("Çağrı Şişe", document.GetString(document.GetBytes("Çağrı Şişe")));
            // Incrementing the text steps the last letter forward, and the dotted capital İ is
            // stepped as if it were I, giving J.
            Assert.Equal("AJ", new Logo.Core.Text.TextHelper().IncrementText("Aİ"));
        }

        [Fact]
        public void SerialLotTypesMapBothWays()
        {
            TestFiles.Execute(_file, @"
INSERT INTO LG_001_01_SERILOTN (LOGICALREF, ITEMREF, SLTYPE, CODE) VALUES (1, 5, 1, 'LOT-1'), (2, 5, 2, 'SN-1');
INSERT INTO LG_001_01_SLTRANS (LOGICALREF, SLREF, SLTYPE, ITEMREF, AMOUNT, DATE_, EXPDATE) VALUES
  (10, 1, 1, 5, 4, '2024-03-05T00:00:00Z', NULL), (11, 2, 2, 5, 1, '2024-03-06T00:00:00Z', NULL);");

            // SLTYPE 1 maps to Lot and 2 maps to Seri, both on the serial/lot card and on its
            // movements.
            Assert.Equal(SeriLotTuru.Lot, _context.SeriLotRepository.IdIleBul(1, 1, 1).Tur);
            Assert.Equal(SeriLotTuru.Seri, _context.SeriLotRepository.IdIleBul(1, 1, 2).Tur);

            var lotlar = _context.SeriLotHareketiRepository.FiltreIleBul(1, 1, new SeriLotHareketiOptions { Tur = SeriLotTuru.Lot });
            var seriler = _context.SeriLotHareketiRepository.FiltreIleBul(1, 1, new SeriLotHareketiOptions { Tur = SeriLotTuru.Seri });

            Assert.Equal(10, Assert.Single(lotlar).Id);
            Assert.Equal(SeriLotTuru.Lot, lotlar[0].SeriLotTuru);
            Assert.Equal(11, Assert.Single(seriler).Id);
            Assert.Equal(SeriLotTuru.Seri, seriler[0].SeriLotTuru);
        }

        [Fact]
        public void MovementsAreFilteredByCodeAndDateRange()
        {
            TestFiles.Execute(_file, @"
INSERT INTO LG_001_01_SERILOTN (LOGICALREF, ITEMREF, SLTYPE, CODE) VALUES (1, 5, 1, 'LOT-1'), (2, 6, 1, 'LOT-1'), (3, 5, 1, 'LOT-2');
INSERT INTO LG_001_01_SLTRANS (LOGICALREF, SLREF, SLTYPE, ITEMREF, AMOUNT, DATE_) VALUES
  (10, 1, 1, 5, 4, '2024-03-05T00:00:00Z'), (11, 2, 1, 6, 2, '2024-03-20T00:00:00Z'),
  (12, 3, 1, 5, 1, '2024-03-06T00:00:00Z'), (13, 1, 1, 5, 7, '2024-04-01T00:00:00Z');");

            // The code filter matches LOT-1 on both items 5 and 6, so movements 10, 11 and 13 come
            // back. Movement 12, on LOT-2, does not.
            var hepsi = _context.SeriLotHareketiRepository.FiltreIleBul(1, 1, new SeriLotHareketiOptions { Kod = "LOT-1" });
            // Adding the date bounds drops movement 13, which is dated in the following month.
            var mart = _context.SeriLotHareketiRepository.FiltreIleBul(1, 1, new SeriLotHareketiOptions
            {
                Kod = "LOT-1",
                TarihIlk = new DateTime(2024, 3, 1, 0, 0, 0, DateTimeKind.Utc),
                TarihSon = new DateTime(2024, 3, 31, 0, 0, 0, DateTimeKind.Utc),
            });

            Assert.Equal(new[] { 10, 11, 13 }, hepsi.Select(x => x.Id).OrderBy(x => x));
            Assert.Equal(new[] { 10, 11 }, mart.Select(x => x.Id).OrderBy(x => x));
            Assert.Empty(_context.SeriLotHareketiRepository.FiltreIleBul(1, 1, new SeriLotHareketiOptions { Kod = "YOK" }));
        }

        [Fact]
        public void FirmsComeWithTheirPeriods()
        {
            TestFiles.Execute(_file, @"
INSERT INTO L_CAPIFIRM (LOGICALREF, NR, NAME, TITLE) VALUES (1, 1, 'Firma', 'Firma A.Ş.');
INSERT INTO L_CAPIPERIOD (LOGICALREF, NR, FIRMNR, BEGDATE, ENDDATE, ACTIVE) VALUES
  (1, 1, 1, '2024-01-01T00:00:00Z', '2024-12-31T00:00:00Z', 0), (2, 2, 1, '2025-01-01T00:00:00Z', '2025-12-31T00:00:00Z', 1);");

            // Firma takes its name from NAME, not TITLE. ACTIVE is read inverted: period 1 with 0
            // is active and period 2 with 1 is not.
            var firma = Assert.Single(_context.FirmaRepository.Listele());

            Assert.Equal("Firma", firma.Ad);
            Assert.Equal(new short[] { 1, 2 }, firma.Donemler.Select(x => x.Numara).OrderBy(x => x));
            Assert.True(firma.Donemler.Single(x => x.Numara == 1).Aktif);
            Assert.False(firma.Donemler.Single(x => x.Numara == 2).Aktif);
        }
    }
}

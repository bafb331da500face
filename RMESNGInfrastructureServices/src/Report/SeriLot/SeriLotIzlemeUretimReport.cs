/*
 * Builds a report model for one production found by its number, listing its product lines and
 * detail lines, each expanded into one row per linked serial/lot. The public method first loads
 * the production, then fetches both line lists by its Id. It then runs one serial/lot query per
 * line, filtered on that line's Id. The service context from the constructor is the only state
 * kept; each call builds a new model and keeps nothing between calls.
 */
using System.Collections.Generic;
using R_MES.NG.Core.Services;
using R_MES.NG.Models.Report.SeriLot;
using R_MES.NG.Models.RMES.Filter;

namespace R_MES.NG.Infrastructure.Services.Report.SeriLot
{
    /// <summary>
    /// Builds the product and consumption breakdown of a single production, with one row per
    /// serial/lot attached to each line.
    /// </summary>
    public class SeriLotIzlemeUretimReport
    {
        /// <summary>
        /// Every lookup in the report goes through the RMES part of this context, so one context
        /// instance serves all the queries of a call.
        /// </summary>
        private readonly IServiceContext _serviceContext;

        /// <summary>
        /// The argument is stored as given, with no null check; a null context only fails once the
        /// report method accesses it.
        /// </summary>
        public SeriLotIzlemeUretimReport(IServiceContext serviceContext)
        {
            _serviceContext = serviceContext;
        }

        /// <summary>
        /// Returns null when no production has the given number.
        /// </summary>
        public SeriLotIzlemeUretimReportModel SeriLotIzlemeUretimRaporuAl(string uretimNo)
        {
            // The production is found by its number; its Id then keys the two list queries and
            // every serial/lot filter below.
            var uretim = _serviceContext.RMESServiceContext.UretimService.FisNoIleUretimBul(uretimNo);
            // Returning here, before the list queries, keeps uretim.Id from being read on a
            // missing production.
            if (uretim == null)
                return null;
            // Both line lists are fetched before the model is built, and rows are later appended
            // in the order these lists come back.
            var uretimMamulListesi = _serviceContext.RMESServiceContext.UretimService.IdIleUretimMamulBul(uretim.Id);
            // These detail lines feed Sarflar; each one's Id is later passed as SarfId to the
            // serial/lot filter.
            var uretimSarfListesi = _serviceContext.RMESServiceContext.UretimService.IdIleUretimDetayBul(uretim.Id);
            if (uretim != null)
            {
                // Header fields are copied from the production one to one; both row lists start
                // empty so the loops below can only append to them.
                var seriLotIzlemeUretimReportModel = new SeriLotIzlemeUretimReportModel()
                {
                    Id = uretim.Id,
                    Aciklama = uretim.UretimAciklama,
                    Aciklama2 = uretim.UretimAciklama2,
                    Aciklama3 = uretim.UretimAciklama3,
                    Aciklama4 = uretim.UretimAciklama4,
                    UretimNo = uretim.UretimNo,
                    BelgeNo = uretim.BelgeNo,
                    KayitTarihi = uretim.KayitTarihi,
                    BaslangicTarihi = uretim.BaslangicTarihi,
                    BitisTarihi = uretim.BitisTarihi,
                    TerminTarihi = uretim.TerminTarihi,
                    AnaUretimId = uretim.AnaUretimId,
                    Mamuller = new List<SeriLotIzlemeUretimMamulReportModel>(),
                    Sarflar = new List<SeriLotIzlemeUretimSarfReportModel>()
                };
                // The parent production number is looked up only for a positive id. If that lookup
                // finds nothing, the number is an empty string.
                if (seriLotIzlemeUretimReportModel.AnaUretimId.HasValue && seriLotIzlemeUretimReportModel.AnaUretimId.Value > 0)
                    seriLotIzlemeUretimReportModel.AnaUretimNo = _serviceContext.RMESServiceContext.UretimService.IdIleUretimBul(seriLotIzlemeUretimReportModel.AnaUretimId.Value)?.UretimNo ?? string.Empty;
                // Each product line adds one row per serial/lot linked to it. A line with no
                // serial/lot still adds one row, with an empty number and a quantity of zero.
                foreach (var uretimMamul in uretimMamulListesi)
                {
                    // Each row of a line gets the same full serial/lot list, so all of that line's
                    // rows share one list instance.
                    var filtrelenmisSeriLotlar = _serviceContext.RMESServiceContext.SeriLotService.FiltreIleSeriLotBul(new SeriLotOptions { MamulId = uretimMamul.Id });
                    // Example: a line with three serial/lots yields three rows, and a line with
                    // none yields the single placeholder row built here.
                    if (filtrelenmisSeriLotlar.Count == 0)
                    {
                        // The placeholder row still receives the empty filter result as
                        // SeriLotlar, so SeriLotlar is the returned collection here too.
                        var seriLotIzlemeUretimMamulModel = new SeriLotIzlemeUretimMamulReportModel()
                        {
                            Id = uretimMamul.Id,
                            UretimId = uretimMamul.UretimId,
                            Kod = uretimMamul.MalzemeKodu,
                            Aciklama = uretimMamul.MalzemeAciklamasi,
                            Aciklama2 = uretimMamul.MalzemeAciklamasi2,
                            Aciklama3 = uretimMamul.MalzemeAciklamasi3,
                            Birim = uretimMamul.Birim,
                            Miktar = uretimMamul.Miktar,
                            SeriLotNo = string.Empty,
                            SeriLotMiktar = 0,
                            SeriLotlar = filtrelenmisSeriLotlar
                        };
                        seriLotIzlemeUretimReportModel.Mamuller.Add(seriLotIzlemeUretimMamulModel);
                    }
                    else
                    {
                        foreach (var filtrelenmisSeriLot in filtrelenmisSeriLotlar)
                        {
                            // Line fields repeat on every row of the line; only SeriLotNo and
                            // SeriLotMiktar differ. Summing Miktar over rows therefore counts a
                            // line's quantity once per serial/lot.
                            var seriLotIzlemeUretimMamulModel = new SeriLotIzlemeUretimMamulReportModel()
                            {
                                Id = uretimMamul.Id,
                                UretimId = uretimMamul.UretimId,
                                Kod = uretimMamul.MalzemeKodu,
                                Aciklama = uretimMamul.MalzemeAciklamasi,
                                Aciklama2 = uretimMamul.MalzemeAciklamasi2,
                                Aciklama3 = uretimMamul.MalzemeAciklamasi3,
                                Birim = uretimMamul.Birim,
                                Miktar = uretimMamul.Miktar,
                                SeriLotNo = filtrelenmisSeriLot.Kod,
                                SeriLotMiktar = filtrelenmisSeriLot.Miktar,
                                SeriLotlar = filtrelenmisSeriLotlar
                            };
                            // Rows are appended in the order the serial/lot service returns them;
                            // no sorting is applied.
                            seriLotIzlemeUretimReportModel.Mamuller.Add(seriLotIzlemeUretimMamulModel);
                        }
                    }
                }
                // Consumed lines follow the same one-row-per-serial/lot rule as the product lines,
                // using SarfId as the filter.
                foreach (var uretimSarf in uretimSarfListesi)
                {
                    // One serial/lot query is made per detail line, so the number of service calls
                    // grows with the number of lines.
                    var filtrelenmisSeriLotlar = _serviceContext.RMESServiceContext.SeriLotService.FiltreIleSeriLotBul(new SeriLotOptions { SarfId = uretimSarf.Id });
                    // The empty and non-empty cases mirror the product loop exactly, so a change
                    // to one branch usually belongs in its twin too.
                    if (filtrelenmisSeriLotlar.Count == 0)
                    {
                        var seriLotIzlemeUretimSarfModel = new SeriLotIzlemeUretimSarfReportModel()
                        {
                            Id = uretimSarf.Id,
                            UretimId = uretimSarf.UretimId,
                            Kod = uretimSarf.Kod,
                            Aciklama = uretimSarf.Aciklama,
                            Aciklama2 = uretimSarf.Aciklama2,
                            Aciklama3 = uretimSarf.Aciklama3,
                            Birim = uretimSarf.Birim,
                            Miktar = uretimSarf.Miktar,
                            SeriLotNo = string.Empty,
                            SeriLotMiktar = 0,
                            SeriLotlar = filtrelenmisSeriLotlar
                        };
                        seriLotIzlemeUretimReportModel.Sarflar.Add(seriLotIzlemeUretimSarfModel);
                    }
                    else
                    {
                        foreach (var filtrelenmisSeriLot in filtrelenmisSeriLotlar)
                        {
                            // Example: a detail line with Miktar 10 and lots of 4 and 6 yields two
                            // rows, both with Miktar 10, with SeriLotMiktar 4 and 6.
                            var seriLotIzlemeUretimSarfModel = new SeriLotIzlemeUretimSarfReportModel()
                            {
                                Id = uretimSarf.Id,
                                UretimId = uretimSarf.UretimId,
                                Kod = uretimSarf.Kod,
                                Aciklama = uretimSarf.Aciklama,
                                Aciklama2 = uretimSarf.Aciklama2,
                                Aciklama3 = uretimSarf.Aciklama3,
                                Birim = uretimSarf.Birim,
                                Miktar = uretimSarf.Miktar,
                                SeriLotNo = filtrelenmisSeriLot.Kod,
                                SeriLotMiktar = filtrelenmisSeriLot.Miktar,
                                SeriLotlar = filtrelenmisSeriLotlar
                            };
                            // Sarflar rows are kept apart from Mamuller rows; nothing merges the
                            // two lists or totals their quantities.
                            seriLotIzlemeUretimReportModel.Sarflar.Add(seriLotIzlemeUretimSarfModel);
                        }
                    }
                }
                // The model goes back with both lists in service order and no totals computed, so
                // any summing or grouping is left to the caller.
                return seriLotIzlemeUretimReportModel;
            }
            return null;
        }
    }
}

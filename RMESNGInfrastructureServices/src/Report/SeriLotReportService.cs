/*
 * Builds a serial/lot tracking report by merging two sources into one list of rows. First, each
 * RMES serial/lot matching the options becomes a production row, filled from its production record
 * and its finished-product or detail line. When OperasyonlariGoster is set, it becomes one row per
 * production operation instead. Then, unless FisTurleri is Hicbiri, ERP serial/lot movements are
 * read, and each movement whose stock slip type maps to a requested flag becomes an ERP row. Both
 * kinds of rows are sorted together at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using R_MES.NG.Core.Extensions;
using R_MES.NG.Core.Repositories.Report;
using R_MES.NG.Core.Services;
using R_MES.NG.Core.Services.Report;
using R_MES.NG.Infrastructure.Services.Report.SeriLot;
using R_MES.NG.Models.ERP;
using R_MES.NG.Models.ERP.Filter;
using R_MES.NG.Models.Report.SeriLot;
using R_MES.NG.Models.RMES;
using R_MES.NG.Models.RMES.Filter;

namespace R_MES.NG.Infrastructure.Services.Report
{
    public class SeriLotReportService : ReportServiceBase, ISeriLotReportService
    {
        public SeriLotReportService(IServiceContext serviceContext, IReportRepositoryContext reportRepositoryContext)
            : base(serviceContext, reportRepositoryContext)
        {
        }

        /// <summary>
        /// firmNo and periodNo are passed to every ERP lookup, while the RMES serial/lot filter
        /// takes only firmNo. The production date range in options also becomes TarihIlk/TarihSon
        /// for the ERP movements, so one range filters both sources.
        /// </summary>
        public List<SeriLotIzlemeReportModel> IzlemeRaporuAl(int firmNo, int periodNo, SeriLotIzlemeReportOptions options)
        {
            var model = new List<SeriLotIzlemeReportModel>();
            // Each serial/lot's UretimId drives three separate lookups: the production header, its
            // detail lines and its finished-product lines. Both lists are fetched even though the
            // switch below uses at most one of them.
            foreach (var seriLot in ServiceContext.RMESServiceContext.SeriLotService.FiltreIleSeriLotBul(new SeriLotOptions
            {
                FirmaNo = firmNo,
                Kod = options.Kod,
                Tur = options.Tur,
                UretimTarihIlk = options.UretimTarihiIlk,
                UretimTarihSon = options.UretimTarihiSon,
            }))
            {
                var uretim = ServiceContext.RMESServiceContext.UretimService.IdIleUretimBul(seriLot.UretimId);
                var uretimDetayListesi = ServiceContext.RMESServiceContext.UretimService.IdIleUretimDetayBul(seriLot.UretimId);
                var uretimMamulListesi = ServiceContext.RMESServiceContext.UretimService.IdIleUretimMamulBul(seriLot.UretimId);
                // Fields set here are shared by every row built from this serial/lot. Miktar comes
                // from the serial/lot itself, not from a production line.
                var seriLotIzlemeReportModel = new SeriLotIzlemeReportModel
                {
                    IslemTuru = "Üretim",
                    Kaynak = "Üretim",
                    Miktar = seriLot.Miktar,
                    SeriLotNo = seriLot.Kod,
                    Personeller = string.Empty,
                };
                // When no production is found, the row keeps no date. The final sort puts such a
                // row first within its serial/lot.
                if (uretim != null)
                {
                    seriLotIzlemeReportModel.Aciklama = uretim.UretimAciklama;
                    seriLotIzlemeReportModel.FisNo = uretim.UretimNo;
                    seriLotIzlemeReportModel.BelgeNo = uretim.BelgeNo;
                    seriLotIzlemeReportModel.Tarih = uretim.BitisTarihi.ToString("dd.MM.yyyy HH:mm");
                    seriLotIzlemeReportModel.Durum = uretim.Durum.ToDisplayString();
                }
                // The serial/lot is tied either to a finished product line (Mamul) or to a detail
                // line (Sarf or Fire). The tie id is matched against the matching list, and
                // material fields stay unset when no line matches.
                switch (seriLot.UretimTanimYeri)
                {
                    // A UretimTanimYeri value other than Mamul, Fire or Sarf matches no case, so
                    // the row is kept without material or stock fields.
                    case SeriLotUretimTanimYeri.Mamul:
                        {
                            // The serial/lot's UretimTanimId is compared with each
                            // finished-product line Id. If ids repeat, the first match wins.
                            var uretimMamul = uretimMamulListesi.FirstOrDefault(x => x.Id == seriLot.UretimTanimId);
                            if (uretimMamul != null)
                            {
                                seriLotIzlemeReportModel.MalzemeKodu = uretimMamul.MalzemeKodu;
                                seriLotIzlemeReportModel.MalzemeAciklamasi = uretimMamul.MalzemeAciklamasi;
                                seriLotIzlemeReportModel.MalzemeAciklamasi2 = uretimMamul.MalzemeAciklamasi2;
                                seriLotIzlemeReportModel.MalzemeAciklamasi3 = uretimMamul.MalzemeAciklamasi3;
                                seriLotIzlemeReportModel.Birim = uretimMamul.Birim;
                                // The stock quantity is queried from ERP for the finished
                                // product's MalzemeId in the caller's period.
                                seriLotIzlemeReportModel.StokMiktari = ServiceContext.ERPServiceContext.MalzemeService.StokMiktariniAl(firmNo, periodNo, uretimMamul.MalzemeId, -1);
                                seriLotIzlemeReportModel.Ambar = uretimMamul.Ambar;
                            }
                            break;
                        }
                    case SeriLotUretimTanimYeri.Fire:
                    case SeriLotUretimTanimYeri.Sarf:
                        {
                            var uretimDetay = uretimDetayListesi.FirstOrDefault(x => x.Id == seriLot.UretimTanimId);
                            if (uretimDetay != null)
                            {
                                seriLotIzlemeReportModel.MalzemeKodu = uretimDetay.Kod;
                                seriLotIzlemeReportModel.MalzemeAciklamasi = uretimDetay.Aciklama;
                                seriLotIzlemeReportModel.MalzemeAciklamasi2 = uretimDetay.Aciklama2;
                                seriLotIzlemeReportModel.MalzemeAciklamasi3 = uretimDetay.Aciklama3;
                                seriLotIzlemeReportModel.Birim = uretimDetay.Birim;
                                // For detail lines, the material id passed to the stock query is
                                // the line's Referans.
                                seriLotIzlemeReportModel.StokMiktari = ServiceContext.ERPServiceContext.MalzemeService.StokMiktariniAl(firmNo, periodNo, uretimDetay.Referans, -1);
                                seriLotIzlemeReportModel.Ambar = uretimDetay.Ambar;
                            }
                            break;
                        }
                }

                // With OperasyonlariGoster set, the shared row itself is never added. The loop
                // adds one row per operation, and continue skips the Add below, so a production
                // with no operations leaves this serial/lot out of the report.
                if (options.OperasyonlariGoster)
                {
                    foreach (var operasyon in ServiceContext.RMESServiceContext.UretimService.IdIleOperasyonBul(seriLot.UretimId))
                    {
                        // The operation definition is fetched by OperasyonId and stored on the
                        // item. A null result leaves Kaynak as plain Üretim.
                        operasyon.Operasyon = ServiceContext.RMESServiceContext.OperasyonService.ReferansIleOperasyonBul(operasyon.OperasyonId);
                        // Each operation row starts as a clone of the shared row and then takes
                        // the operation's Durum in place of the production's. For example, Kaynak
                        // Üretim becomes Üretim - followed by the operation's Ad.
                        var seriLotIzlemeReportModelOzel = (SeriLotIzlemeReportModel)seriLotIzlemeReportModel.Clone();
                        seriLotIzlemeReportModelOzel.Durum = operasyon.Durum.ToDisplayString();
                        if (operasyon.Operasyon != null)
                            seriLotIzlemeReportModelOzel.Kaynak += " - " + operasyon.Operasyon.Ad;
                        model.Add(seriLotIzlemeReportModelOzel);
                    }
                    continue;
                }
                model.Add(seriLotIzlemeReportModel);
            }

            if(options != null && options.FisTurleri != SeriLotIzlemeRaporuFisTuru.Hicbiri)
            {
                // Only slip types listed here can produce ERP rows; a movement whose slip type is
                // missing from this map is skipped by the ContainsKey check below.
                Dictionary<StokFisiTuru, SeriLotIzlemeRaporuFisTuru> fisTuruFisSecenekleri = new Dictionary<StokFisiTuru, SeriLotIzlemeRaporuFisTuru>()
                {
                    { StokFisiTuru.UretimdenGirisFisi, SeriLotIzlemeRaporuFisTuru.UretimdenGiris },
                    { StokFisiTuru.SarfFisi, SeriLotIzlemeRaporuFisTuru.SarfFisi },
                    { StokFisiTuru.FireFisi, SeriLotIzlemeRaporuFisTuru.FireFisi },
                    { StokFisiTuru.SatinalmaIrsaliyesi, SeriLotIzlemeRaporuFisTuru.AlimIrsaliyesi },
                    { StokFisiTuru.SatinalmaIadeIrsaliyesi, SeriLotIzlemeRaporuFisTuru.AlimIadeIrsaliyesi },
                    { StokFisiTuru.SatisIrsaliyesi, SeriLotIzlemeRaporuFisTuru.SatisIrsaliyesi },
                    { StokFisiTuru.SatisIadeIrsaliyesi, SeriLotIzlemeRaporuFisTuru.SatisIadeIrsaliyesi },
                    { StokFisiTuru.DevirFisi, SeriLotIzlemeRaporuFisTuru.Devir },
                    { StokFisiTuru.AmbarFisi, SeriLotIzlemeRaporuFisTuru.AmbarTransfer },
                    { StokFisiTuru.SayimEksigiFisi, SeriLotIzlemeRaporuFisTuru.SayimEksigi },
                    { StokFisiTuru.SayimFazlasiFisi, SeriLotIzlemeRaporuFisTuru.SayimFazlasi }
                };

                // The RMES serial/lot type filter is translated to the ERP enum of the same name,
                // and null passes through as null. Any other value throws
                // ArgumentOutOfRangeException, after the production rows have already been built.
                var seriLotHareketiOptions = new SeriLotHareketiOptions()
                {
                    Tur = options.Tur switch
                    {
                        R_MES.NG.Models.RMES.SeriLotTuru.Lot => R_MES.NG.Models.ERP.SeriLotTuru.Lot,
                        R_MES.NG.Models.RMES.SeriLotTuru.Seri => R_MES.NG.Models.ERP.SeriLotTuru.Seri,
                        null => null,
                        _ => throw new ArgumentOutOfRangeException(nameof(options)),
                    },
                    Kod = options.Kod,
                    TarihIlk = options.UretimTarihiIlk,
                    TarihSon = options.UretimTarihiSon
                };

                // Each movement triggers several lookups: the serial/lot by SeriLotId and the slip
                // by FisId. It also fetches all lines of that slip to pick the one whose Id equals
                // FisSatirId, then the material and unit by their ids, and finally the production
                // linked to the slip's ERP id.
                foreach (var seriLotHareketi in ServiceContext.ERPServiceContext.SeriLotService.FiltreIleHareketBul(firmNo,periodNo, seriLotHareketiOptions))
                {
                    var seriLot = ServiceContext.ERPServiceContext.SeriLotService.IdIleSeriLotBul(firmNo, periodNo, seriLotHareketi.SeriLotId);
                    var stokFisi = ServiceContext.ERPServiceContext.StokFisiService.IdIleStokFisiBul(firmNo, periodNo, seriLotHareketi.FisId);
                    var stokFisiSatiri = ServiceContext.ERPServiceContext.StokFisiService.IdIleStokFisiSatirlariniBul(firmNo, periodNo, seriLotHareketi.FisId).FirstOrDefault(x => x.Id == seriLotHareketi.FisSatirId);
                    var malzeme = ServiceContext.ERPServiceContext.MalzemeService.IdIleMalzemeBul(firmNo, seriLotHareketi.MalzemeId);
                    var birim = ServiceContext.ERPServiceContext.BirimService.IdIleBirimBul(firmNo, seriLotHareketi.BirimId);
                    var uretim = ServiceContext.RMESServiceContext.UretimService.ERPFisIdIleBul(stokFisi.Id);
                    // The slip type is first mapped to its request flag. For example, a SarfFisi
                    // slip maps to SarfFisi and is kept only when that flag is set in FisTurleri.
                    if (fisTuruFisSecenekleri.ContainsKey(stokFisi.Tur))
                    {
                        var istenenFisTuru = fisTuruFisSecenekleri[stokFisi.Tur];
                        // HasFlag means a single request can combine several slip types, e.g.
                        // SarfFisi | FireFisi.
                        if (options.FisTurleri.HasFlag(istenenFisTuru))
                        {
                            // ERP rows take Miktar from the movement and Tarih from the slip, in
                            // the same text format as production rows. Durum follows the slip
                            // type: a SatisIrsaliyesi becomes Çıkış and an AmbarFisi becomes Ambar
                            // Fişi. A missing material leaves its fields null and StokMiktari 0.
                            // Without a matching slip line, Ambar is an empty string, and without
                            // a linked production, Aciklama is empty.
                            var seriLotIzlemeReportModel = new SeriLotIzlemeReportModel()
                            {
                                IslemTuru = stokFisi.Tur.ToDisplayString(),
                                Aciklama = uretim == null ? string.Empty : "Üretim No: " + uretim.UretimNo,
                                Kaynak = "ERP",
                                FisNo = stokFisi.FisNo,
                                BelgeNo = stokFisi.BelgeNo,
                                Tarih = stokFisi.Tarih.ToString("dd.MM.yyyy HH:mm"),
                                Miktar = seriLotHareketi.Miktar,
                                Durum = stokFisi.Tur switch
                                {
                                    StokFisiTuru.UretimdenGirisFisi => "Giriş",
                                    StokFisiTuru.SatinalmaIrsaliyesi => "Giriş",
                                    StokFisiTuru.SatisIadeIrsaliyesi => "Giriş",
                                    StokFisiTuru.DevirFisi => "Giriş",
                                    StokFisiTuru.SayimFazlasiFisi => "Giriş",
                                    StokFisiTuru.SarfFisi => "Çıkış",
                                    StokFisiTuru.FireFisi => "Çıkış",
                                    StokFisiTuru.SatinalmaIadeIrsaliyesi => "Çıkış",
                                    StokFisiTuru.SatisIrsaliyesi => "Çıkış",
                                    StokFisiTuru.SayimEksigiFisi => "Çıkış",
                                    StokFisiTuru.AmbarFisi => "Ambar Fişi",
                                    StokFisiTuru.Diger => "Giriş",
                                    _ => "Diğer"
                                },
                                SeriLotNo = seriLot.Kod,
                                Birim = birim?.Kod,
                                MalzemeKodu = malzeme?.Kod,
                                MalzemeAciklamasi = malzeme?.Aciklama,
                                MalzemeAciklamasi2 = malzeme?.Aciklama2,
                                MalzemeAciklamasi3 = malzeme?.Aciklama3,
                                Personeller = string.Empty,
                                StokMiktari = malzeme == null ? 0 : ServiceContext.ERPServiceContext.MalzemeService.StokMiktariniAl(firmNo, periodNo, malzeme.Id,-1),
                                Ambar = stokFisiSatiri?.Ambar ?? string.Empty
                            };
                            model.Add(seriLotIzlemeReportModel);
                        }
                    }
                }
            }

            // Rows are sorted by serial/lot number and then by the parsed date. The format must
            // match the one used when Tarih was written; a row without a date sorts first.
            return model.OrderBy(x => x.SeriLotNo).ThenBy(x => x.Tarih == null ? DateTime.MinValue : DateTime.ParseExact(x.Tarih, "dd.MM.yyyy HH:mm", null)).ToList();
        }
        /// <summary>
        /// Each call builds a new SeriLotIzlemeUretimReport on the same ServiceContext and returns
        /// what it produces for the given production number.
        /// </summary>
        public SeriLotIzlemeUretimReportModel IzlemeUretimRaporuAl(string uretimNo)
        {
            var uretimRaporu = new SeriLotIzlemeUretimReport(ServiceContext);
            return uretimRaporu.SeriLotIzlemeUretimRaporuAl(uretimNo);
        }
    }
}

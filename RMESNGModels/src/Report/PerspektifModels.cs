/*
 * Input and output shapes for the Perspektif report. PerspektifReportOptions carries a company
 * number and a date mode with optional explicit dates. PerspektifReportModel collects order counts
 * by state, plus lists of per-operation, per-station and per-person hour totals and two material
 * quantity lists.
 */
using System;
using System.Collections.Generic;

namespace R_MES.NG.Models.Report
{
    public class PerspektifIstasyonToplamSureReportModel
    {
        public int IstasyonId { get; set; }
        public string IstasyonAdi { get; set; }
        /// <summary>
        /// Durations are whole hours held in int, so a fraction of an hour cannot be represented.
        /// </summary>
        public int ToplamPlanlananSureSaat { get; set; }
        public int ToplamGerceklesenSureSaat { get; set; }
    }

    public class PerspektifMalzemeMiktarReportModel
    {
        public string MalzemeKodu { get; set; }
        public string MalzemeAciklamasi { get; set; }
        public string MalzemeAciklamasi2 { get; set; }
        public string MalzemeAciklamasi3 { get; set; }
        public double Miktar { get; set; }
    }

    public class PerspektifOperasyonToplamSureReportModel
    {
        public int OperasyonId { get; set; }
        public string OperasyonAdi { get; set; }
        public int ToplamPlanlananSureSaat { get; set; }
        public int ToplamGerceklesenSureSaat { get; set; }
    }

    public class PerspektifPersonelToplamSureReportModel
    {
        public int PersonelId { get; set; }
        public string PersonelAdi { get; set; }
        public int ToplamCalismaSuresiSaat { get; set; }
    }
    
    public class PerspektifReportModel
    {
        public int UretimAdediBeklemede { get; set; }
        public int UretimAdediBasladi { get; set; }
        public int UretimAdediTamamlandi { get; set; }
        /// <summary>
        /// UretimAdediToplam is its own field, not derived from the three counts above; nothing in
        /// this class keeps it equal to their sum.
        /// </summary>
        public int UretimAdediToplam { get; set; }

        public List<PerspektifOperasyonToplamSureReportModel> OperasyonToplamSureleri { get; set; }
        public List<PerspektifIstasyonToplamSureReportModel> IstasyonToplamSureleri { get; set; }
        public List<PerspektifPersonelToplamSureReportModel> PersonelToplamSureleri { get; set; }
        public List<PerspektifMalzemeMiktarReportModel> EnCokUretilenMalzemeler { get; set; }
        public List<PerspektifMalzemeMiktarReportModel> EnCokSarfEdilenMalzemeler { get; set; }             
    }

    public class PerspektifReportOptions
    {
        public int ERPFirmaNo { get; set; }
        /// <summary>
        /// Selects the date mode; the two explicit dates below are checked only when it is
        /// BelirtilenTarih.
        /// </summary>
        public PerspektifReportOptionDate Tarih { get; set; }
        public DateTime? BaslangicTarihi { get; set; }
        public DateTime? BitisTarihi { get; set; }

        /// <summary>
        /// Returns BaslangicTarihi.HasValue only in BelirtilenTarih mode; in any other mode it
        /// returns true, even when BaslangicTarihi is null.
        /// </summary>
        public bool BaslangicTarihiAtandiMi()
        {
            if (this.Tarih == PerspektifReportOptionDate.BelirtilenTarih)
                return this.BaslangicTarihi.HasValue;
            else
                return true;
        }

        /// <summary>
        /// Mirrors the start-date check for BitisTarihi: Tarih = BelirtilenTarih with BitisTarihi
        /// null gives false, while any other Tarih gives true. Neither method compares the two
        /// dates.
        /// </summary>
        public bool BitisTarihiAtandiMi()
        {
            if (this.Tarih == PerspektifReportOptionDate.BelirtilenTarih)
                return this.BitisTarihi.HasValue;
            else
                return true;
        }
    }
}

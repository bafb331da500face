/*
 * One UretimMamul line of an Uretim, holding material IDs and texts, tracking method and unit
 * data, dimensions, and several quantity and cost figures. It is followed by the four enums used
 * by this class and by Uretim.
 */
namespace R_MES.NG.Models.RMES
{
    public class UretimMamul
    {
        public int Id { get; set; }
        public int UretimId { get; set; }
        public MamulTuru Tur { get; set; }
        public MamulDurum Durum { get; set; }
        public int MalzemeId { get; set; }
        public string MalzemeKodu { get; set; }
        public string MalzemeAciklamasi { get; set; }        
        public string MalzemeAciklamasi2 { get; set; }        
        public string MalzemeAciklamasi3 { get; set; }
        /// <summary>
        /// Defaults to IzlemeYapilmayacak (0).
        /// </summary>
        public MalzemeIzlemeYontemi MalzemeIzlemeYontemi { get; set; }
        public int BirimSetId { get; set; }
        public int BirimId { get; set; }
        public string Birim { get; set; }
        public double BirimBolen { get; set; }
        public double BirimCarpan { get; set; }
        public double En { get; set; }
        public double Boy { get; set; }
        public double Yukseklik { get; set; }
        /// <summary>
        /// Miktar, TamamlananMiktar, TamamlananOran, MiktarM2 and MiktarM3 are independent fields;
        /// nothing in this class computes one from another.
        /// </summary>
        public double Miktar { get; set; }
        public double TamamlananMiktar { get; set; }
        public double TamamlananOran { get; set; }
        public double MiktarM2 { get; set; }
        public double MiktarM3 { get; set; }
        public double BirimMaliyet { get; set; }
        public double BirimMaliyetDoviz { get; set; }
        public double DovizKuru { get; set; }
        public short DovizTuru { get; set; }
        public double MaliyetDagilimOrani { get; set; }
        public string Ambar { get; set; }
        public short Sira { get; set; }
        public string EkAciklama { get; set; }

        public Uretim Uretim { get; set; }
    }

    /// <summary>
    /// Zero-based, unlike OperasyonDurum, which starts at 1, so the same state names have different
    /// numbers: Basladi is 1 here and 2 there.
    /// </summary>
    public enum MamulDurum : short
    {
        Beklemede = 0,
        Basladi = 1,
        Tamamlandi = 2,
        Durduruldu = 3,
        Park = 4,
        IstasyonKapali = 5
    }

    /// <summary>
    /// Zero means IzlemeYapilmayacak, which is also the default for a new UretimMamul.
    /// </summary>
    public enum MalzemeIzlemeYontemi : short
    {
        IzlemeYapilmayacak = 0,
        LotNumarasi = 1,
        SeriNumarasi = 2,
        SeriGrubu = 3
    }

    /// <summary>
    /// Used by Uretim.MamulMiktarHesaplamaBirimi; StokBirimi is 0 and therefore the default.
    /// </summary>
    public enum MamulMiktarHesaplamaBirimi : short
    {
        StokBirimi = 0,
        M2 = 1,
        M3 = 2
    }

    /// <summary>
    /// Mamul (0) is the default for Tur.
    /// </summary>
    public enum MamulTuru : short
    {
        Mamul = 0,
        EkMamul = 1
    }
}

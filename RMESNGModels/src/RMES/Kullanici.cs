/*
 * RMES user account record together with the enum of permission members; Yetki is held as a
 * string, not as a KullaniciYetki value.
 */
namespace R_MES.NG.Models.RMES
{
    public class Kullanici
    {
        public int Id { get; set; }
        public string Ad { get; set; }
        public string Parola { get; set; }
        public string Yetki { get; set; }
        /// <summary>
        /// Both defaults are short, the same type as Firma.Numara and Donem.Numara in the ERP
        /// models.
        /// </summary>
        public short VarsayilanFirmaNo { get; set; }
        public short VarsayilanDonemNo { get; set; }
    }

    /// <summary>
    /// Only the first member has an explicit value, so the rest count up from it: ReceteEkle is 1,
    /// UretimEkle is 6 and RMESNGKullanimYetkisi is 34. Inserting or reordering a member shifts
    /// every value after it.
    /// </summary>
    public enum KullaniciYetki
    {
        ReceteEkle = 1,
        ReceteDegistir,
        ReceteSil,
        RecetedenUretimOlustur,
        ReceteYazdir,
        UretimEkle,
        UretimDegistir,
        UretimSil,
        UretimBaslat,
        UretimTamamla,
        UretimGeriAl,
        UretimIptalEt,
        UretimYazdir,
        Gruplama,
        MasrafEkle,
        MasrafDegistir,
        MasrafSil,
        FiyatlariGorebilir,
        LogKayitlariniGorebilir,
        Ayarlar,
        YazdirmaTasarimlari,
        KullaniciHesaplari,
        ProgramKayit,
        IstasyonEkraninaGecisYapabilir,        
        DevirYapabilir,
        TeklifEkle,
        TeklifDegistir,
        TeklifSil,
        TeklifERPFisEkle,
        WebHooksTanim,
        MobilCikisKontrolFormOnay,
        IstasyonEkranindaGorselYukleyebilir,
        IstasyonEkranindaPaketlemeDegistirme,
        RMESNGKullanimYetkisi
    }
}

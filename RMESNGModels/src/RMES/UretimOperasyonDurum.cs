using System.ComponentModel.DataAnnotations;

namespace R_MES.NG.Models.RMES
{
    /// <summary>
    /// Backed by short; each Display name holds the label text shown for the member.
    /// </summary>
    public enum UretimOperasyonDurum : short
    {
        [Display(Name = "Beklemede")]
        Beklemede = 0,
        [Display(Name = "Başladı")]
        Basladi = 1,
        [Display(Name = "Tamamlandı")]
        Tamamlandi = 2,
        [Display(Name = "Durduruldu")]
        Durduruldu = 3,
        [Display(Name = "Park")]
        Park = 4,
        [Display(Name = "İstasyon Kapalı")]
        IstasyonKapali = 5
    }
}

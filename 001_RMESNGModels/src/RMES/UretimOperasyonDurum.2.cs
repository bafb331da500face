using System.ComponentModel.DataAnnotations;

namespace R_MES.NG.Models.RMES
{
    /// <summary>
    /// Shares the first four values with UretimDurum; Park and IstasyonKapali extend it at 4 and 5,
    /// so the shared order must stay aligned.
    /// </summary>
    public enum UretimOperasyonDurum : short
    {
        [Display(Name = "Beklemede")]
        Beklemede,
        [Display(Name = "Başladı")]
        Basladi,
        [Display(Name = "Tamamlandı")]
        Tamamlandi,
        [Display(Name = "Durduruldu")]
        Durduruldu,
        [Display(Name = "Park")]
        Park,
        [Display(Name = "İstasyon Kapalı")]
        IstasyonKapali
    }
}

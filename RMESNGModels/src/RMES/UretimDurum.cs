/*
 * Four status values with Display names for user-facing text, stored as short.
 */
using System.ComponentModel.DataAnnotations;

namespace R_MES.NG.Models.RMES
{
    /// <summary>
    /// Members are implicitly numbered 0 to 3, so reordering them changes stored values.
    /// </summary>
    public enum UretimDurum : short
    {
        [Display(Name = "Beklemede")]
        Beklemede,
        [Display(Name = "Başladı")]
        Basladi,
        [Display(Name = "Tamamlandı")]
        Tamamlandi,
        [Display(Name = "Durduruldu")]
        Durduruldu
    }
}

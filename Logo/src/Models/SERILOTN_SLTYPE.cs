using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Whether a serial/lot card (and its movements) is a lot or a serial number.
    /// </summary>
    public enum SERILOTN_SLTYPE : short
    {
        [Display(Name = "Lot Numarası")]
        LotNumarasi = 1,
        [Display(Name = "Seri Numarası")]
        SeriNumarasi = 2
    }
}

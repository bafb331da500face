/*
 * Maps stored stock slip type codes to members with Turkish display names, which
 * EnumExtensions.ToDisplayString returns in place of the member names.
 */
using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    /// <summary>
    /// Stock slip type (STFICHE/STLINE.TRCODE). 2 (retail sales return) and 7 (retail sales) are
    /// not named here.
    /// </summary>
    public enum STFICHE_TRCODE : short
    {
        /// <summary>
        /// The numbers are the stored TRCODE values and have gaps, so members must keep their
        /// explicit values. For example, 8 reads back as SatisIrsaliyesi and displays as "Satış
        /// İrsaliyesi".
        /// </summary>
        [Display(Name = "Satınalma İrsaliyesi")]
        SatinalmaIrsaliyesi = 1,
        [Display(Name = "Satış İade İrsaliyesi")]
        SatisIadeIrsaliyesi = 3,
        [Display(Name = "Satınalma İade İrsaliyesi")]
        SatinalmaIadeIrsaliyesi = 6,
        [Display(Name = "Satış İrsaliyesi")]
        SatisIrsaliyesi = 8,
        [Display(Name = "Fire Fişi")]
        FireFisi = 11,
        [Display(Name = "Sarf Fişi")]
        SarfFisi = 12,
        [Display(Name = "Üretimden Giriş Fişi")]
        UretimdenGirisFisi = 13,
        [Display(Name = "Devir Fişi")]
        DevirFisi = 14,
        [Display(Name = "Ambar Fişi")]
        AmbarFisi = 25,
        [Display(Name = "Sayım Fazlası Fişi")]
        SayimFazlasiFisi = 50,
        [Display(Name = "Sayım Eksiği Fişi")]
        SayimEksigiFisi = 51
    }
}

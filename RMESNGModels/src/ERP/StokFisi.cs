/*
 * ERP-side stock slip header and the enum of its twelve kinds, numbered 0 to 11. Each kind carries
 * a DataAnnotations Display name that UI code can show in place of the member name.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace R_MES.NG.Models.ERP
{
    public class StokFisi
    {
        public int Id { get; set; }
        /// <summary>
        /// Defaults to DevirFisi, because that member is 0.
        /// </summary>
        public StokFisiTuru Tur { get; set; }
        public string FisNo { get; set;}
        public string BelgeNo { get; set;}
        public DateTime Tarih {  get; set; }
    }

    /// <summary>
    /// Values are stored as short and numbered explicitly, so reordering the members does not
    /// change any number; a new kind needs the next free value, 12.
    /// </summary>
    public enum StokFisiTuru : short
    {
        [Display(Name = "Devir Fişi")]
        DevirFisi = 0,
        [Display(Name = "Sayım Eksiği Fişi")]
        SayimEksigiFisi = 1,
        [Display(Name = "Sayım Fazlası Fişi")]
        SayimFazlasiFisi = 2,
        [Display(Name = "Satınalma İrsaliyesi")]
        SatinalmaIrsaliyesi = 3,
        [Display(Name = "Satınalma İade İrsaliyesi")]
        SatinalmaIadeIrsaliyesi = 4,
        [Display(Name = "Satış İrsaliyesi")]
        SatisIrsaliyesi = 5,
        [Display(Name = "Satış İade İrsaliyesi")]
        SatisIadeIrsaliyesi = 6,
        [Display(Name = "Üretimden Giriş Fişi")]
        UretimdenGirisFisi = 7,
        [Display(Name = "Sarf Fişi")]
        SarfFisi = 8,
        [Display(Name = "Fire Fişi")]
        FireFisi = 9,
        [Display(Name = "Ambar Fişi")]
        AmbarFisi = 10,
        [Display(Name = "Diğer")]
        Diger = 11
    }
}

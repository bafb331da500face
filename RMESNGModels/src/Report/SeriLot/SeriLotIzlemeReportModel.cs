/*
 * Flat, display-ready row of the serial/lot tracking report. Nearly every field is text, including
 * Tarih, so sorting by Tarih compares strings, not dates.
 */
using System;

namespace R_MES.NG.Models.Report.SeriLot
{
    public class SeriLotIzlemeReportModel : ICloneable
    {
        public string IslemTuru { get; set; }
        public string Aciklama { get; set; }
        public string Kaynak { get; set; }
        public string FisNo { get; set; }
        public string BelgeNo { get; set; }
        public string Tarih { get; set; }
        public string Birim { get; set; }
        public double Miktar { get; set; }
        public string Durum { get; set; }

        public string SeriLotNo { get; set; }
        public string MalzemeKodu { get; set; }
        public string MalzemeAciklamasi { get; set; }
        public string MalzemeAciklamasi2 { get; set; }
        public string MalzemeAciklamasi3 { get; set; }
        public string Personeller { get; set; }
        public string Operatorler { get; set; }
        public double StokMiktari { get; set; }
        public string Ambar { get; set; }

        /// <summary>
        /// MemberwiseClone makes a shallow copy; because every property is a string or double,
        /// setting a property on the copy leaves the original untouched. The result is object and
        /// must be cast back.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}

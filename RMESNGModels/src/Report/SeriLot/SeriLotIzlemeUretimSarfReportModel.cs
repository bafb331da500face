/*
 * Has the same shape as SeriLotIzlemeUretimMamulReportModel and is used for Sarflar; it also pairs
 * a single SeriLotNo with a full list of RMES.SeriLot records.
 */
using System.Collections.Generic;

namespace R_MES.NG.Models.Report.SeriLot
{
    public class SeriLotIzlemeUretimSarfReportModel
    {
        public int Id { get; set; }
        public int UretimId { get; set; }
        public string Kod { get; set; }
        public string Aciklama { get; set; }
        public string Aciklama2 { get; set; }
        public string Aciklama3 { get; set; }
        public double Miktar { get; set; }
        public string Birim { get; set; }
        public string SeriLotNo { get; set; }
        public double SeriLotMiktar { get; set; }

        /// <summary>
        /// Qualified for the same reason: a bare SeriLot would resolve to the enclosing
        /// Report.SeriLot namespace.
        /// </summary>
        public List<RMES.SeriLot> SeriLotlar { get; set; }
    }
}

/*
 * Report row for one UretimMamul line of an order; it keeps a single SeriLotNo and SeriLotMiktar
 * as well as a full RMES.SeriLot list.
 */
using System.Collections.Generic;

namespace R_MES.NG.Models.Report.SeriLot
{
    public class SeriLotIzlemeUretimMamulReportModel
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
        /// Qualified as RMES.SeriLot because inside the Report.SeriLot namespace a bare SeriLot
        /// names that namespace, not the class.
        /// </summary>
        public List<RMES.SeriLot> SeriLotlar { get; set; }
    }
}

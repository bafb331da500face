/*
 * Criteria for the serial/lot tracking report: an optional type and code, an optional production
 * date range, a FisTurleri selection and an OperasyonlariGoster flag.
 */
using System;

namespace R_MES.NG.Models.Report.SeriLot
{
    public class SeriLotIzlemeReportOptions
    {
        public RMES.SeriLotTuru? Tur { get; set; }
        public string Kod { get; set; }
        public DateTime? UretimTarihiIlk { get; set; }
        public DateTime? UretimTarihiSon { get; set; }
        public SeriLotIzlemeRaporuFisTuru FisTurleri { get; set; }
        public bool OperasyonlariGoster { get; set; }
    }
}

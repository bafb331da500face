/*
 * Row shape for ERP-side movements in the serial/lot tracking report, with the slip kind held as
 * text in FisTuru.
 */
using R_MES.NG.Models.ERP;
using System;

namespace R_MES.NG.Models.Report.SeriLot
{
    public class SeriLotIzlemeERPReportModel
    {
        public int Id { get; set; }
        /// <summary>
        /// Spelled out as RMES.SeriLotTuru because the ERP using directive would make a bare
        /// SeriLotTuru resolve to the ERP enum.
        /// </summary>
        public RMES.SeriLotTuru Tur { get; set; }
        public string Kod { get; set; }
        public string Birim { get; set; }
        public double Miktar { get; set; }
        public string FisTuru { get; set; }
        public DateTime FisTarihi { get; set; }
        public string FisNo { get; set; }
    }
}

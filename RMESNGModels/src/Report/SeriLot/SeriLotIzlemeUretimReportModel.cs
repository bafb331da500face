/*
 * Report shape for one production order with its dates, numbers and texts, an optional AnaUretimId
 * with its AnaUretimNo, and its Mamuller and Sarflar lists.
 */
using System;
using System.Collections.Generic;

namespace R_MES.NG.Models.Report.SeriLot
{
    public class SeriLotIzlemeUretimReportModel
    {
        public int Id { get; set; }
        public DateTime KayitTarihi { get; set; }
        public DateTime BaslangicTarihi { get; set; }
        public DateTime BitisTarihi { get; set; }
        public DateTime TerminTarihi { get; set; }
        public string UretimNo { get; set; }
        public string BelgeNo { get; set; }
        public string Aciklama { get; set; }
        public string Aciklama2 { get; set; }
        public string Aciklama3 { get; set; }
        public string Aciklama4 { get; set; }
        public int? AnaUretimId { get; set; }
        public string AnaUretimNo { get; set; }

        /// <summary>
        /// Both lists are null until assigned.
        /// </summary>
        public List<SeriLotIzlemeUretimMamulReportModel> Mamuller { get; set; }
        public List<SeriLotIzlemeUretimSarfReportModel> Sarflar { get; set; }
    }
}

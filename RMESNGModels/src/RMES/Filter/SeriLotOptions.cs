/*
 * Filter criteria for RMES serial/lot queries, where SeriLotTuru resolves to the RMES enum. Every
 * criterion is nullable or a string except UretimId, a plain int that is 0 when never set.
 */
using System;

namespace R_MES.NG.Models.RMES.Filter
{
    public class SeriLotOptions
    {
        public int? FirmaNo { get; set; }
        public SeriLotTuru? Tur { get; set; }        
        public string Kod { get; set; }
        public int UretimId { get; set; }
        public DateTime? UretimTarihIlk { get; set; }
        public DateTime? UretimTarihSon { get; set; }
        public int? MamulId { get; set; }
        public int? SarfId { get; set; }
    }
}

using System;

namespace R_MES.NG.Models.ERP.Filter
{
    /// <summary>
    /// Movement filter; type uses the accounting serial/lot type, not the production-side one.
    /// </summary>
    public class SeriLotHareketiOptions
    {
        public SeriLotTuru? Tur { get; set; }
        public string Kod { get; set; }
        public DateTime? TarihIlk { get;set; }
        public DateTime? TarihSon { get;set; }
    }
}

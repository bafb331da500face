/*
 * Filter criteria for Uretim lookups; each field is nullable or a string, so any of them can be
 * left unset.
 */
namespace R_MES.NG.Models.RMES.Filter
{
    public class UretimOptions
    {
        public int? Id { get; set; }
        public string UretimNo { get; set; }        
        public int? AnaUretimId { get; set; }
        public int? ERPFisId { get; set; }
    }
}

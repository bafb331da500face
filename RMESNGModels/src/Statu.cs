/*
 * Status record with Id, Ad, Aktif and a StatuTuru of Uretim (1) or Operasyon (2); Uretim.StatuId
 * is an optional reference to it.
 */
namespace R_MES.NG.Models
{
    public class Statu
    {
        public int Id { get; set; }
        public StatuTuru Tur { get; set; }
        public string Ad { get; set; }
        public bool Aktif { get; set; }
    }

    public enum StatuTuru : int
    {
        Uretim = 1,
        Operasyon = 2,
    }
}

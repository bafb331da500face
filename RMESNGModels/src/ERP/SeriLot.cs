/*
 * ERP-side serial/lot record and its type enum; Hareketler holds SeriLotHareketi rows, and each of
 * those points back through SeriLotId and SeriLot.
 */
using System.Collections.Generic;

namespace R_MES.NG.Models.ERP
{
    public class SeriLot
    {
        public int Id { get; set; }
        public SeriLotTuru Tur { get; set; }
        public int MalzemeId { get; set; }
        public string Kod { get; set; }
        public virtual List<SeriLotHareketi> Hareketler {  get; set; }
    }

    /// <summary>
    /// Numbering starts at 1, so a default-initialised Tur holds 0, which matches no named member.
    /// </summary>
    public enum SeriLotTuru : short
    {
        Lot = 1,
        Seri = 2
    }
}

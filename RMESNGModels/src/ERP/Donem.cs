/*
 * ERP-side record with a short Numara, a short FirmaNumarasi, a start and end DateTime pair and an
 * Aktif flag; Firma holds a list of these in Donemler.
 */
using System;

namespace R_MES.NG.Models.ERP
{
    public class Donem
    {
        public int Id { get; set; }
        public short Numara { get; set; }
        public short FirmaNumarasi { get; set; }
        public DateTime BaslangicTarihi { get; set; }
        public DateTime BitisTarihi { get; set; }
        public bool Aktif { get; set; }
    }
}

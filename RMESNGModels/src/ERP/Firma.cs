/*
 * ERP-side record identified by Id and a short Numara that carries its Donem list directly in
 * Donemler, which stays null until assigned.
 */
using System.Collections.Generic;

namespace R_MES.NG.Models.ERP
{
    public class Firma
    {
        public int Id { get; set; }
        public short Numara { get; set; }
        public string Ad { get; set; }
        public string Baslik { get; set; }
        public List<Donem> Donemler { get; set; }
    }
}

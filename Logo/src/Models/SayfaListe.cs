/*
 * Holds one page of T items together with the total count, row limit and page number; Liste starts
 * empty.
 */
using System.Collections.Generic;

namespace Logo.Models
{
    public class SayfaListe<T> where T : class, new()
    {
        public int ToplamAdet { get; set; }

        public int SatirLimiti { get; set; }

        public int SayfaNo { get; set; }

        public List<T> Liste { get; set; }

        public SayfaListe()
        {
            Liste = new List<T>();
        }
    }
}

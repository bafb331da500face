/*
 * Collects barcode search criteria into one SqlConditionBuilder. Four id lists go to IN conditions
 * on LOGICALREF, ITEMREF, UNITLINEREF and LINENR, and the barcode text goes to a LIKE on BARCODE.
 */
using Logo.Core.Sql;
using System.Collections.Generic;

namespace Logo.Filters
{
    public class BarkodFiltre
    {
        public List<int> Idler { get; set; }

        public List<int> MalzemeIdleri { get; set; }

        public List<int> BirimIdleri { get; set; }

        public List<short> SatirNumaralari { get; set; }

        public string Barkod { get; set; }

        /// <summary>
        /// All four lists start empty rather than null, so callers can add ids without creating the
        /// lists first.
        /// </summary>
        public BarkodFiltre()
        {
            Idler = new List<int>();
            MalzemeIdleri = new List<int>();
            BirimIdleri = new List<int>();
            SatirNumaralari = new List<short>();
        }

        public SqlConditionBuilder CreateBuilder()
        {
            var result = new SqlConditionBuilder();
            result.AddIn("LOGICALREF", Idler);
            result.AddIn("ITEMREF", MalzemeIdleri);
            result.AddIn("UNITLINEREF", BirimIdleri);
            result.AddIn("LINENR", SatirNumaralari);
            result.AddLike("BARCODE", Barkod);
            return result;
        }
    }
}

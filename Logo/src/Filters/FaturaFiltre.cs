/*
 * Builds conditions over LOGICALREF, DATE_, CLIENTREF, FICHENO, DOCODE and TRCODE from the
 * filter's fields; the three lists start empty.
 */
using Logo.Core.Sql;
using Logo.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Logo.Filters
{
    public class FaturaFiltre
    {
        public List<int> Idler { get; set; }

        public DateTime? TarihIlk { get; set; }

        public DateTime? TarihSon { get; set; }

        public List<int> CariIdler { get; set; }

        public string FaturaNo { get; set; }

        public string FaturaNoBaslangic { get; set; }

        public string FaturaNoBitis { get; set; }

        public string BelgeNo { get; set; }

        public string BelgeNoBaslangic { get; set; }

        public string BelgeNoBitis { get; set; }

        public List<INVOICE_TRCODE> Turler { get; set; }

        public FaturaFiltre()
        {
            Idler = new List<int>();
            CariIdler = new List<int>();
            Turler = new List<INVOICE_TRCODE>();
        }

        public SqlConditionBuilder CreateBuilder()
        {
            var result = new SqlConditionBuilder();
            result.AddIn("LOGICALREF", Idler);
            result.AddMin("DATE_", TarihIlk);
            result.AddMax("DATE_", TarihSon);
            result.AddIn("CLIENTREF", CariIdler);
            // FICHENO is checked two ways: FaturaNo goes to a LIKE match, while FaturaNoBaslangic
            // and FaturaNoBitis bound it as text, so those bounds compare strings, not numbers.
            // DOCODE below follows the same pattern.
            result.AddLike("FICHENO", FaturaNo);
            result.AddMin("FICHENO", FaturaNoBaslangic);
            result.AddMax("FICHENO", FaturaNoBitis);
            result.AddLike("DOCODE", BelgeNo);
            result.AddMin("DOCODE", BelgeNoBaslangic);
            result.AddMax("DOCODE", BelgeNoBitis);
            // The enum types are passed on as short values through Cast<short>, which converts
            // each element as the sequence is enumerated.
            result.AddIn("TRCODE", Turler.Cast<short>());
            return result;
        }
    }
}

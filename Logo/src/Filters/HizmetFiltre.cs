/*
 * Turns an id list, an ACTIVE flag and code and description text into conditions, and always
 * excludes one fixed CODE value.
 */
using Logo.Core.Sql;
using System.Collections.Generic;

namespace Logo.Filters
{
    public class HizmetFiltre
    {
        public List<int> Idler { get; set; }

        public bool? Aktif { get; set; }

        public string Kod { get; set; }

        public string Aciklama { get; set; }

        public HizmetFiltre()
        {
            Idler = new List<int>();
        }

        public SqlConditionBuilder CreateBuilder()
        {
            var result = new SqlConditionBuilder();
            result.AddIn("LOGICALREF", Idler);
            result.AddEqualInvert("ACTIVE", Aktif);
            result.AddLike("CODE", Kod);
            result.AddLike("DEFINITION_", Aciklama);
            // Added on every call, independent of the filter's fields: a row whose CODE is exactly
            // this single character never matches.
            result.AddNotEqual("CODE", "ÿ");
            return result;
        }
    }
}

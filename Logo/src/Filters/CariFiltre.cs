/*
 * Turns the filter's fields into SqlConditionBuilder conditions: an id list, LIKE matches on the
 * code, definition and SPECODE columns, an ACTIVE test, a flag-bit test and an optional subquery
 * on a relation table. The firm number is used only to name that table.
 */
using Logo.Core.Sql;
using System.Collections.Generic;

namespace Logo.Filters
{
    public class CariFiltre
    {
        public List<int> Idler { get; set; }

        public string Kod { get; set; }

        public string Unvan { get; set; }

        public string Unvan2 { get; set; }

        public string OzelKod { get; set; }

        public string OzelKod2 { get; set; }

        public string OzelKod3 { get; set; }

        public string OzelKod4 { get; set; }

        public string OzelKod5 { get; set; }

        public string EIsKodu { get; set; }

        public bool? EMagazadaErisilebilir { get; set; }

        public bool? Aktif { get; set; }

        public int? SatisElemaniId { get; set; }

        public CariFiltre()
        {
            Idler = new List<int>();
        }

        public SqlConditionBuilder CreateBuilder(short firmaNo)
        {
            // Pads to at least three digits, so firm 1 gives "001" and the table LG_001_SLSCLREL;
            // wider numbers keep all their digits.
            string firmaKodu = firmaNo.ToString("000");

            var result = new SqlConditionBuilder();
            // Every result carries this condition whatever else is set, so rows with LOGICALREF 0
            // or 1 never match.
            result.Add("LOGICALREF > 1");
            result.AddIn("LOGICALREF", Idler);
            result.AddLike("CODE", Kod);
            result.AddLike("DEFINITION_", Unvan);
            result.AddLike("DEFINITION2", Unvan2);
            result.AddLike("SPECODE", OzelKod);
            result.AddLike("SPECODE2", OzelKod2);
            result.AddLike("SPECODE3", OzelKod3);
            result.AddLike("SPECODE4", OzelKod4);
            result.AddLike("SPECODE5", OzelKod5);
            result.AddLike("LOGOID", EIsKodu);
            result.AddEqualInvert("ACTIVE", Aktif);
            // Null adds nothing; true requires bit value 1 of EXTACCESSFLAGS to be set, and false
            // requires it to be clear.
            if (EMagazadaErisilebilir.HasValue)
            {
                if (EMagazadaErisilebilir.Value)
                {
                    result.Add($"EXTACCESSFLAGS & 1 <> 0 ");
                }
                else
                {
                    result.Add($"EXTACCESSFLAGS & 1 = 0 ");
                }
            }

            // This is a lifted comparison: null, zero or a negative value compares false, so no
            // subquery is added. The id is an int and is written straight into the text.
            if (SatisElemaniId > 0)
                result.Add($"LOGICALREF IN (SELECT CLIENTREF FROM LG_{firmaKodu}_SLSCLREL WHERE SALESMANREF = {SatisElemaniId})");

            return result;
        }
    }
}

/*
 * Turns search fields into conditions whose column names are all prefixed with the given table
 * name. Beyond the LIKE and IN helpers, it adds raw SQL for a flag bit, an exact-match subquery
 * into the firm's UNITBARCODE table and a free-text search over four columns. The text for both
 * raw parts passes through the private escaping helpers first.
 */
using Logo.Core.Sql;
using System.Collections.Generic;

namespace Logo.Filters
{
    public class MalzemeFiltre
    {
        public List<int> Idler { get; set; }

        public string Kod { get; set; }

        public string Aciklama { get; set; }

        public string Aciklama2 { get; set; }

        public string Aciklama3 { get; set; }

        public string OzelKod { get; set; }

        public string OzelKod2 { get; set; }

        public string OzelKod3 { get; set; }

        public string OzelKod4 { get; set; }

        public string OzelKod5 { get; set; }

        public bool? EMagazadaErisilebilir { get; set; }

        public string Barkod { get; set; }

        public bool? Aktif { get; set; }

        public string Ara { get; set; }

        public MalzemeFiltre()
        {
            Idler = new List<int>();
        }

        public SqlConditionBuilder CreateBuilder(string tableName, short firmaNo)
        {
            var result = new SqlConditionBuilder();
            // Always present, so LOGICALREF 0 and 1 are excluded whatever else is set.
            result.Add(tableName + ".LOGICALREF > 1");
            result.AddIn(tableName + ".LOGICALREF", Idler);
            result.AddLike(tableName + ".CODE", Kod);
            result.AddLike(tableName + ".NAME", Aciklama);
            result.AddLike(tableName + ".NAME3", Aciklama2);
            result.AddLike(tableName + ".NAME4", Aciklama3);
            result.AddLike(tableName + ".SPECODE", OzelKod);
            result.AddLike(tableName + ".SPECODE2", OzelKod2);
            result.AddLike(tableName + ".SPECODE3", OzelKod3);
            result.AddLike(tableName + ".SPECODE4", OzelKod4);
            result.AddLike(tableName + ".SPECODE5", OzelKod5);
            result.AddEqualInvert(tableName + ".ACTIVE", Aktif);

            if (EMagazadaErisilebilir.HasValue)
            {
                // Tests bit value 4 of EXTACCESSFLAGS: true requires it to be set, false requires
                // it to be clear, and null adds nothing.
                string op = EMagazadaErisilebilir.Value ? "<>" : "=";
                result.Add(tableName + ".EXTACCESSFLAGS & 4 " + op + " 0 ");
            }

            if (!string.IsNullOrWhiteSpace(Barkod))
            {
                // Firm 5 gives LG_005_UNITBARCODE.
                string barkodTableName = "LG_" + firmaNo.ToString().PadLeft(3, '0') + "_UNITBARCODE";
                // The barcode must match exactly. Single quotes are doubled, so ab'c is written as
                // 'ab''c' inside the subquery.
                result.Add(tableName + ".LOGICALREF IN (SELECT ITEMREF FROM " + barkodTableName + " WHERE BARCODE = '" + QuoteLiteral(Barkod) + "')");
            }

            if (!string.IsNullOrWhiteSpace(Ara))
            {
                // Wildcards are escaped before quoting, so 5_0% becomes 5[_]0[%] and is searched
                // literally as a substring in any of the four columns. The parentheses keep the
                // four ORs together as one condition.
                string pattern = QuoteLiteral(EscapeLikePattern(Ara));
                result.Add("(" +
                    tableName + ".CODE LIKE '%" + pattern + "%'" +
                    " OR " + tableName + ".NAME LIKE '%" + pattern + "%'" +
                    " OR " + tableName + ".NAME3 LIKE '%" + pattern + "%'" +
                    " OR " + tableName + ".NAME4 LIKE '%" + pattern + "%'" +
                    ")"
                );
            }

            return result;
        }

        private static string QuoteLiteral(string value)
        {
            return value.Replace("'", "''");
        }

        private static string EscapeLikePattern(string value)
        {
            // "[" must be replaced first; otherwise the brackets inserted for % and _ would be
            // escaped again, turning [%] into [[]%].
            return value.Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]");
        }
    }
}

/*
 * Turns optional invoice search criteria into a SQL WHERE fragment and its parameters, wrapped in
 * a Query. GetQuery checks each criterion in turn and adds one condition for each value that is
 * set, then joins them with AND. An unset criterion adds nothing, so an empty model yields an
 * empty SQL string and no parameters. Dates and fiche or document numbers are passed as named
 * parameters, while client references and TRCODE values are written into the SQL text as
 * comma-separated numbers.
 */
using Logo.Core.Extensions;
using Logo.Core.Sql;
using Logo.Models;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Logo.Models.Filter
{
    public class InvoiceFilterModel
    {
        public DateTime? BaslangicTarihi { get; set; }
        public DateTime? BitisTarihi { get; set; }

        public List<int> CariReferanslar { get; set; }

        public string FisNo { get; set; }
        public string FisNoBaslangic { get; set; }
        public string FisNoBitis { get; set; }

        public string BelgeNo { get; set; }
        public string BelgeNoBaslangic { get; set; }
        public string BelgeNoBitis { get; set; }

        public List<INVOICE_TRCODE> TRCODES { get; set; }

        /// <summary>
        /// Both lists start empty rather than null, so GetQuery's Count checks skip them until
        /// items are added; a list later set to null is also skipped by the null checks.
        /// </summary>
        public InvoiceFilterModel()
        {
            CariReferanslar = new List<int>();
            TRCODES = new List<INVOICE_TRCODE>();
        }

        /// <summary>
        /// Conditions come out in a fixed order: dates, CLIENTREF, FICHENO, DOCODE, TRCODE. Each
        /// parameter name is used at most once, so the names never collide.
        /// </summary>
        public Query GetQuery()
        {
            var whereClause = new List<string>();
            var parameters = new List<SqlParameter>();


            // Both date bounds are inclusive, and setting only one leaves the range open on the
            // other side.
            if (BaslangicTarihi != null)
            {
                whereClause.Add("DATE_ >= @baslangicTarihi");
                parameters.Add(new SqlParameter("@baslangicTarihi", BaslangicTarihi.Value));
            }

            if (BitisTarihi != null)
            {
                whereClause.Add("DATE_ <= @bitisTarihi");
                parameters.Add(new SqlParameter("@bitisTarihi", BitisTarihi.Value));
            }

            if (CariReferanslar != null && CariReferanslar.Count > 0)
            {
                // References 5 and 12 give "CLIENTREF IN (5,12)". The values are ints, so the
                // joined text holds only digits, minus signs and commas.
                whereClause.Add("CLIENTREF IN (" + string.Join(",", CariReferanslar) + ")");
            }

            #region FisNo

            // The exact number and both range bounds can be set together; each adds its own
            // condition, and all of them are ANDed. A whitespace-only string counts as unset.
            if (!string.IsNullOrWhiteSpace(FisNo))
            {
                whereClause.Add("FICHENO = @fisNo");  
                parameters.Add(new SqlParameter("@fisNo", FisNo));
            }

            if (! string.IsNullOrWhiteSpace(FisNoBaslangic))
            {
                whereClause.Add("FICHENO >= @fisNoBaslangic");
                parameters.Add(new SqlParameter("@fisNoBaslangic", FisNoBaslangic));
            }

            if (!string.IsNullOrWhiteSpace(FisNoBitis))
            {
                whereClause.Add("FICHENO <= @fisNoBitis");
                parameters.Add(new SqlParameter("@fisNoBitis", FisNoBitis));
            }

            #endregion

            #region BelgeNo

            if (!string.IsNullOrWhiteSpace(BelgeNo))
            {
                whereClause.Add("DOCODE = @belgeNo");
                parameters.Add(new SqlParameter("@belgeNo", BelgeNo));
            }

            if (!string.IsNullOrWhiteSpace(BelgeNoBaslangic))
            {
                whereClause.Add("DOCODE >= @belgeNoBaslangic");
                parameters.Add(new SqlParameter("@belgeNoBaslangic", BelgeNoBaslangic));
            }

            if (!string.IsNullOrWhiteSpace(BelgeNoBitis))
            {
                whereClause.Add("DOCODE <= @belgeNoBitis");
                parameters.Add(new SqlParameter("@belgeNoBitis", BelgeNoBitis));
            }

            #endregion

            if (TRCODES != null && TRCODES.Count > 0)
            {
                // Each enum value is unboxed to short to get its numeric code, so codes with
                // values 7 and 8 give "TRCODE IN (7,8)".
                var trcodes = TRCODES.Cast<short>().ToArray();
                var trcodesString = String.Join(",", trcodes);
                whereClause.Add("TRCODE IN (" + trcodesString + ")");
            }

            var sql = string.Empty;

            // The result starts with a space and the WHERE keyword, so it can follow a table name
            // directly.
            if (whereClause.Count > 0)
            {
                sql += " WHERE " + String.Join(" AND ", whereClause);
            }

            return new Query(sql, parameters.ToArray());
        }

    }
}

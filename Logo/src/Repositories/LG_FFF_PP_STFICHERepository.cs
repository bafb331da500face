/*
 * Reads, numbers, inserts and deletes stock fiches of the current firm and period. Lookups use the
 * base query builder, with the fiche number and TRCODE passed as parameters.
 * KullanilabilirIrsaliyeNumarasiUret calls FisNumarasiIleBul repeatedly until a number is unused,
 * and Ekle can write the saved FICHENO to LogoContext.LDOCNUM. Sil needs a transaction that is
 * already open. It refuses fiches linked to an invoice or whose lines are referenced by SLTRANS
 * rows of other fiches. It then deletes the detail rows, the lines (through PeriodContext.STLINE)
 * and finally the fiche.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Logo.Core.Data;
using Logo.Core.Sql;
using Logo.Core.Text;
using Logo.Filters;
using Logo.Models;
using Logo.Views;
using static System.FormattableString;

namespace Logo.Repositories
{
    public class LG_FFF_PP_STFICHERepository : PeriodRepositoryBase
    {
        public LG_FFF_PP_STFICHERepository(IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext, PeriodContext periodContext)
            : base(dbHelper, logoContext, firmContext, periodContext)
        {

        }

        public LG_FFF_PP_STFICHE IdIleBul(int id)
        {
            Check.Reference(id);
            return From<LG_FFF_PP_STFICHE>()
                .Where($"LOGICALREF = {id}")
                .FirstOrDefault();
        }

        public LG_FFF_PP_STFICHE FisNumarasiIleBul(string ficheno, STFICHE_TRCODE? trcode = null)
        {
            Check.NotNull(ficheno, nameof(ficheno));
            // FICHENO is always passed as a parameter; TRCODE is added as its short value only
            // when given. Without it, a number shared by several types returns whichever row comes
            // first.
            var txtWhere = Invariant($"{nameof(LG_FFF_PP_STFICHE.FICHENO)} = @FICHENO");
            var parameters = new Dictionary<string, object> { { "@FICHENO", ficheno } };

            if (trcode.HasValue)
            {
                txtWhere += " AND TRCODE = @TRCODE";
                parameters.Add("@TRCODE", (short)trcode.Value);
            }

            return From<LG_FFF_PP_STFICHE>()
                .Where(txtWhere, parameters)
                .FirstOrDefault();
        }

        public LG_FFF_PP_STFICHE FaturaReferansiIleBul(int logicalref)
        {
            Check.Reference(logicalref);
            // Finds the stock fiche whose INVOICEREF points at the given invoice; returns null if
            // there is none.
            return From<LG_FFF_PP_STFICHE>()
                .Where($"{nameof(LG_FFF_PP_STFICHE.INVOICEREF)} = {logicalref}")
                .FirstOrDefault();
        }

        public LG_FFF_PP_STFICHE SonEklenenStokFisiniAl(STFICHE_TRCODE? trcode = null)
        {
            // With no trcode the condition is an empty string, so the newest fiche of any type is
            // taken, judged by the highest LOGICALREF.
            string where = trcode.HasValue ? $"{nameof(LG_FFF_PP_STFICHE.TRCODE)} = {(short)trcode.Value}" : string.Empty;
            return From<LG_FFF_PP_STFICHE>()
                .Where(where)
                .Limit(1)
                .OrderBy($"{nameof(LG_FFF_PP_STFICHE.LOGICALREF)} DESC")
                .FirstOrDefault();
        }

        public void Ekle(LG_FFF_PP_STFICHE stfiche, int? ldocnumRef = null)
        {
            Check.NotNull(stfiche, nameof(stfiche));
            // Insert runs before the counter update. A null or non-positive ldocnumRef skips that
            // update.
            Insert(stfiche);
            if (ldocnumRef.HasValue && ldocnumRef.Value > 0)
            {
                LogoContext.LDOCNUM.SonNumarayiGuncelle(ldocnumRef.Value, stfiche.FICHENO);
            }
        }

        public string KullanilabilirIrsaliyeNumarasiUret(string ficheno, STFICHE_TRCODE? trcode = null)
        {
            Check.NotNull(ficheno, nameof(ficheno));
            var textHelper = new TextHelper();

            // One query per pass: the number is increased until no stock fiche has it (of trcode's
            // type, if given). It is checked, not reserved.
            while (FisNumarasiIleBul(ficheno, trcode) != null)
            {
                ficheno = textHelper.IncrementText(ficheno);
            }

            return ficheno;
        }

        
        public void Sil(int logicalref)
        {
            Check.Reference(logicalref);
            
            // Throws unless a transaction is already open. The deletes below run as separate
            // statements, so only the surrounding transaction makes them all-or-nothing.
            if (!PeriodContext.Database.HasTransaction)
            {
                throw new System.InvalidOperationException("Transaction olmadan kayıt silinemez");
            }

            var stfiche = IdIleBul(logicalref);

            if (stfiche == null)
            {
                throw new System.InvalidOperationException($"Id ile stok fişi bulunamadı. Id: {logicalref}");
            }

            // A positive INVOICEREF means the fiche belongs to an invoice. It is refused here, and
            // the message points to the invoice delete instead.
            if (stfiche.INVOICEREF > 0)
            {
                throw new System.InvalidOperationException("Stok fişinin faturası olduğu için fatura sil işlemi yapılmalıdır");
            }

            // Counts SLTRANS rows of other fiches whose INTRANSREF points at one of this fiche's
            // lines. If the count is above zero, Sil throws before anything is removed.
            string seriLotTransSqlCountControl =
            Invariant($@"
SELECT COUNT(1)
FROM {TableName<LG_FFF_PP_SLTRANS>()}
WHERE {nameof(LG_FFF_PP_SLTRANS.STFICHEREF)} <> {logicalref} AND
      {nameof(LG_FFF_PP_SLTRANS.INTRANSREF)} IN (
          SELECT {nameof(LG_FFF_PP_STLINE.LOGICALREF)}
          FROM {TableName<LG_FFF_PP_STLINE>()}
          WHERE {nameof(LG_FFF_PP_STLINE.STFICHEREF)} = {logicalref}
      )");

            if (System.Convert.ToInt32(Database.ExecuteScalar(seriLotTransSqlCountControl)) > 0)
            {
                throw new InvalidOperationException($"{stfiche.FICHENO} numaralı fişe ait seri/lotların kullanılmış olduğu için fiş silinemez");
            }

            // The lines are fetched before any delete, so their ids are still available for the
            // loop.
            var stlines = PeriodContext.STLINE.StokFisiReferansiIleBul(logicalref);
            // Removes the EARCHIVEDET, EINVOICEDET and SLTRANS rows that point at this fiche
            // through STFREF or STFICHEREF.
            string detailRelatedSql =
            Invariant($@"
DELETE FROM {TableName<LG_FFF_PP_EARCHIVEDET>()} WHERE {nameof(LG_FFF_PP_EARCHIVEDET.STFREF)} = {logicalref};
DELETE FROM {TableName<LG_FFF_PP_EINVOICEDET>()} WHERE {nameof(LG_FFF_PP_EINVOICEDET.STFREF)} = {logicalref};
DELETE FROM {TableName<LG_FFF_PP_SLTRANS>()} WHERE {nameof(LG_FFF_PP_SLTRANS.STFICHEREF)} = {logicalref};");
            Database.ExecuteNonQuery(detailRelatedSql);

            foreach (LG_FFF_PP_STLINE stline in stlines)
            {
                // Each line is deleted through the line repository rather than by direct SQL.
                PeriodContext.STLINE.Sil(stline.LOGICALREF);
                Database.ExecuteNonQuery(detailRelatedSql);
            }

            // The fiche row is deleted last, after its details and lines have been removed.
            string deleteStficheSql = Invariant($"DELETE FROM {TableName<LG_FFF_PP_STFICHE>()} WHERE LOGICALREF = {logicalref}");
            Database.ExecuteNonQuery(deleteStficheSql);
        }
    }
}

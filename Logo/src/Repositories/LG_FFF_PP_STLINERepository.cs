/*
 * Reads, inserts and deletes LG_FFF_PP_STLINE rows through the period-scoped base repository,
 * whose From builder, Insert and Database members run the SQL. Lookups either apply an optional
 * filter's condition builder or match one integer key, and list results are sorted by date and
 * time or by INVOICELNNO.
 */
using Logo.Core.Extensions;
using Logo.Filters;
using Logo.Models;
using System.Collections.Generic;

namespace Logo.Repositories
{
    public class LG_FFF_PP_STLINERepository : PeriodRepositoryBase
    {
        public LG_FFF_PP_STLINERepository(Core.Data.IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext, PeriodContext periodContext)
            : base(dbHelper, logoContext, firmContext, periodContext)
        {
        }

        public List<LG_FFF_PP_STLINE> Bul(StokFisSatiriFiltre filtre)
        {
            // A null filter hands Where a null builder; rows are ordered by DATE_ and then by
            // FTIME.
            return From<LG_FFF_PP_STLINE>().Where(filtre?.CreateBuilder()).OrderBy("DATE_, FTIME").ToList();
        }

        public LG_FFF_PP_STLINE IdIleBul(int logicalref)
        {
            return From<LG_FFF_PP_STLINE>().Where($"LOGICALREF = {logicalref}").FirstOrDefault();
        }

        public List<LG_FFF_PP_STLINE> FaturaReferansiIleBul(int invoiceref)
        {
            Check.Reference(invoiceref, "invoiceref");

            return From<LG_FFF_PP_STLINE>().Where($"INVOICEREF = {invoiceref}").OrderBy("INVOICELNNO").ToList();
        }

        public List<LG_FFF_PP_STLINE> StokFisiReferansiIleBul(int stficheref)
        {
            Check.Reference(stficheref, "stficheref");

            return From<LG_FFF_PP_STLINE>().Where($"STFICHEREF = {stficheref}").OrderBy("INVOICELNNO").ToList();
        }

        public void Ekle(LG_FFF_PP_STLINE stline)
        {
            Check.NotNull(stline, "stline");

            // YEAR_ and MONTH_ are derived from DATE_ rather than taken from the caller, so they
            // cannot disagree with it; a DATE_ in March gives MONTH_ 3.
            stline.YEAR_ = (short)stline.DATE_.Year;
            stline.MONTH_ = (short)stline.DATE_.Month;

            Insert(stline);
        }

        public void Sil(int logicalref)
        {
            Check.Reference(logicalref, "logicalref");

            var commandText = $"DELETE FROM {TableName<LG_FFF_PP_STLINE>()} WHERE LOGICALREF = {logicalref}";

            // No parameters are passed because the key is already in the command text, and the
            // affected row count is discarded.
            Database.ExecuteNonQuery(commandText, null);
        }
    }
}

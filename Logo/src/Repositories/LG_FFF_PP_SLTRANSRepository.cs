/*
 * Reads and inserts LG_FFF_PP_SLTRANS rows through the base query builder. KalanMiktarBul computes
 * the net remaining amount for one SLREF by summing MAINAMOUNT with a sign taken from IOCODE.
 */
using System.Collections.Generic;
using System.Linq;
using Logo.Core.Data;
using Logo.Core.Sql;
using Logo.Filters;
using Logo.Models;
using static System.FormattableString;

namespace Logo.Repositories
{
    public class LG_FFF_PP_SLTRANSRepository : PeriodRepositoryBase
    {
        public LG_FFF_PP_SLTRANSRepository(IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext, PeriodContext periodContext)
            : base(dbHelper, logoContext, firmContext, periodContext)
        {

        }

        public List<LG_FFF_PP_SLTRANS> Bul(SeriLotHareketiFiltre filtre)
        {
            return From<LG_FFF_PP_SLTRANS>()
                .Where(filtre?.CreateBuilder())
                .ToList();
        }

        public LG_FFF_PP_SLTRANS IdIleBul(int logicalref)
        {
            return From<LG_FFF_PP_SLTRANS>()
                .Where($"LOGICALREF = {logicalref}")
                .FirstOrDefault();
        }

        public List<LG_FFF_PP_SLTRANS> SeriLotReferansiIleBul(int slref)
        {
            Check.Reference(slref);
            return From<LG_FFF_PP_SLTRANS>()
                .Where($"SLREF = {slref}")
                .ToList();
        }

        public double KalanMiktarBul(int seriLotId)
        {
            var sql =
            Invariant($@"
SELECT SUM(CASE WHEN IOCODE IN (1,2) THEN MAINAMOUNT ELSE -MAINAMOUNT END) AS TOTALNET
FROM {TableName<LG_FFF_PP_SLTRANS>()}
WHERE SLREF = {seriLotId}");
            object sonuc = Database.ExecuteScalar(sql);
            // SUM over no matching rows yields NULL, which arrives as DBNull and is reported as 0.
            if (sonuc is System.DBNull) return 0;
            // This unboxing cast only succeeds when the scalar is boxed as a double; any other
            // numeric type throws InvalidCastException.
            return (double)sonuc;
        }

        public void Ekle(LG_FFF_PP_SLTRANS sltrans)
        {
            Check.NotNull(sltrans, nameof(sltrans));
            Insert(sltrans);
        }
    }
}

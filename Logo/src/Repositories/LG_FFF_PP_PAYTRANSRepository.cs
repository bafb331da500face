/*
 * Inserts payment transaction rows and lists those belonging to one fiche of a given module, using
 * the period-scoped base query builder.
 */
using System.Collections.Generic;
using System.Linq;
using Logo.Core.Data;
using Logo.Models;

namespace Logo.Repositories
{
    public class LG_FFF_PP_PAYTRANSRepository : PeriodRepositoryBase
    {
        public LG_FFF_PP_PAYTRANSRepository(IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext, PeriodContext periodContext)
            : base(dbHelper, logoContext, firmContext, periodContext)
        {

        }

        public void Ekle(LG_FFF_PP_PAYTRANS paytrans)
        {
            Check.NotNull(paytrans, nameof(paytrans));
            Insert(paytrans);
        }

        public List<LG_FFF_PP_PAYTRANS> ModulVeFisReferansiIleBul(MODULENR modulenr, int fisReferansi)
        {
            Check.Reference(fisReferansi);
            // The enum is cast to short so its numeric value, not its name, goes into the SQL. A
            // row is returned only when both MODULENR and FICHEREF match.
            return From<LG_FFF_PP_PAYTRANS>()
                .Where($"{nameof(LG_FFF_PP_PAYTRANS.MODULENR)} = {(short)modulenr} AND {nameof(LG_FFF_PP_PAYTRANS.FICHEREF)} = {fisReferansi}")
                .ToList();
        }
    }
}

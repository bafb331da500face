/*
 * Looks up a single LV_FFF_PP_GNTOTST row by STOCKREF and INVENNO through the period-scoped base.
 */
using Logo.Models;

namespace Logo.Repositories
{
    public class LV_FFF_PP_GNTOTSTRepository : PeriodRepositoryBase
    {
        public LV_FFF_PP_GNTOTSTRepository(Core.Data.IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext, PeriodContext periodContext)
            : base(dbHelper, logoContext, firmContext, periodContext)
        {
        }

        public LV_FFF_PP_GNTOTST MalzemeIdVeAmbarNoIleBul(int stockref, short ambarNo = -1)
        {
            Check.Reference(stockref, "stockref");

            // When no ambarNo is passed, the query still filters on INVENNO, with the value -1.
            return From<LV_FFF_PP_GNTOTST>().Where($"STOCKREF = {stockref} AND INVENNO = {ambarNo}").FirstOrDefault();
        }
    }
}

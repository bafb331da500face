/*
 * Finds one ERP SeriLot by firmaNo, donemNo and id.
 */
using R_MES.NG.Models.ERP;

namespace R_MES.NG.Core.Repositories.ERP
{
    public interface ISeriLotRepository
    {
        SeriLot IdIleBul(int firmaNo, int donemNo, int id);
    }
}

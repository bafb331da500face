/*
 * Finds one Birim by firmaNo and id.
 */
using R_MES.NG.Models.ERP;

namespace R_MES.NG.Core.Repositories.ERP
{
    public interface IBirimRepository
    {
        Birim IdIleBul(int firmaNo, int id);
    }
}

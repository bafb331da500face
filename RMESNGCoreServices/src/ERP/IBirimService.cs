/*
 * Declares a single lookup that returns a Birim by its id within a given firm number.
 */
using R_MES.NG.Models.ERP;

namespace R_MES.NG.Core.Services.ERP
{
    public interface IBirimService
    {
        Birim IdIleBirimBul(int firmaNo, int id);
    }
}

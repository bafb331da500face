/*
 * Repository counterpart of IMalzemeService, with the same Malzeme lookup and StokMiktariniAl
 * signature.
 */
using R_MES.NG.Models.ERP;

namespace R_MES.NG.Core.Repositories.ERP
{
    public interface IMalzemeRepository
    {
        Malzeme IdIleBul(int firmaNo, int id);
        double StokMiktariniAl(int firmaNo, int donemNo, int id, short ambarNo);
    }
}

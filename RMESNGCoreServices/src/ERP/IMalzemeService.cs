/*
 * Finds a Malzeme by firmaNo and id, and reads a double stock quantity for an ambarNo.
 */
using R_MES.NG.Models.ERP;

namespace R_MES.NG.Core.Services.ERP
{
    public interface IMalzemeService
    {
        Malzeme IdIleMalzemeBul(int firmaNo, int id);
        double StokMiktariniAl(int firmaNo, int donemNo, int id, short ambarNo);
    }
}

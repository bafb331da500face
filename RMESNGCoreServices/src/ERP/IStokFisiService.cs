/*
 * Finds a StokFisi, or a StokFisiSatiri list, by firmaNo, donemNo and id.
 */
using System.Collections.Generic;
using R_MES.NG.Models.ERP;

namespace R_MES.NG.Core.Services.ERP
{
    public interface IStokFisiService
    {
        StokFisi IdIleStokFisiBul(int firmaNo, int donemNo, int id);
        List<StokFisiSatiri> IdIleStokFisiSatirlariniBul(int firmaNo, int donemNo, int id);
    }
}

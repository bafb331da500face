/*
 * Returns the StokFisiSatiri list for a fis id within a firmaNo and donemNo.
 */
using System.Collections.Generic;
using R_MES.NG.Models.ERP;

namespace R_MES.NG.Core.Repositories.ERP
{
    public interface IStokFisiSatiriRepository
    {
        List<StokFisiSatiri> FisIdIleBul(int firmaNo, int donemNo, int id);
    }
}

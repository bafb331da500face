/*
 * Returns the SeriLotHareketi list that matches SeriLotHareketiOptions within a firmaNo and
 * donemNo, with the same signature as ISeriLotService.FiltreIleHareketBul.
 */
using System.Collections.Generic;
using R_MES.NG.Models.ERP;
using R_MES.NG.Models.ERP.Filter;

namespace R_MES.NG.Core.Repositories.ERP
{
    public interface ISeriLotHareketiRepository
    {
        List<SeriLotHareketi> FiltreIleBul(int firmaNo, int donemNo, SeriLotHareketiOptions options);
    }
}

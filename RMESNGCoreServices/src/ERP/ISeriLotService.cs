/*
 * Finds a SeriLot by firmaNo, donemNo and id, and lists the SeriLotHareketi records that match
 * SeriLotHareketiOptions.
 */
using System.Collections.Generic;
using R_MES.NG.Models.ERP;
using R_MES.NG.Models.ERP.Filter;

namespace R_MES.NG.Core.Services.ERP
{
    public interface ISeriLotService
    {
        SeriLot IdIleSeriLotBul(int firmaNo, int donemNo, int id);
        List<SeriLotHareketi> FiltreIleHareketBul(int firmaNo, int donemNo, SeriLotHareketiOptions options);
    }
}

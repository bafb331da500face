/*
 * Finds UretimOperasyon by id or by uretimId, and lists them per erpFirmaNo and istasyonId with
 * the same signature as IIstasyonService.IstasyondakiOperasyonlariAl.
 */
using System.Collections.Generic;
using R_MES.NG.Models.RMES;

namespace R_MES.NG.Core.Repositories.RMES
{
    public interface IUretimOperasyonRepository
    {
        UretimOperasyon IdIleBul(int id);
        List<UretimOperasyon> UretimIdIleBul(int uretimId);
        List<UretimOperasyon> IstasyondakiOperasyonlariAl(int erpFirmaNo, int istasyonId);
    }
}

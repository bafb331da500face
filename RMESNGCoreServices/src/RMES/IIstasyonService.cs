/*
 * Finds one Istasyon by id or several by referanslar, and lists UretimOperasyon items for an
 * erpFirmaNo and istasyonId.
 */
using System.Collections.Generic;
using R_MES.NG.Models.RMES;

namespace R_MES.NG.Core.Services.RMES
{
    public interface IIstasyonService
    {
        Istasyon IdIleIstasyonBul(int id);
        List<Istasyon> ReferanslarIleIstasyonlariBul(IEnumerable<int> referanslar);
        List<UretimOperasyon> IstasyondakiOperasyonlariAl(int erpFirmaNo, int istasyonId);
    }
}

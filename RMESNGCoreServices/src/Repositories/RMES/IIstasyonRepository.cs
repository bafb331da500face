/*
 * Finds one Istasyon by id, or a list by an IEnumerable<int> of referanslar.
 */
using System.Collections.Generic;
using R_MES.NG.Models.RMES;

namespace R_MES.NG.Core.Repositories.RMES
{
    public interface IIstasyonRepository
    {
        Istasyon IdIleBul(int id);
        List<Istasyon> ReferanslarIleBul(IEnumerable<int> referanslar);
    }
}

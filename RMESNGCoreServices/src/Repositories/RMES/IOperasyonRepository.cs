/*
 * ReferansIleBul is overloaded for one int or for many, returning one Operasyon or a list.
 */
using System.Collections.Generic;
using R_MES.NG.Models.RMES;

namespace R_MES.NG.Core.Repositories.RMES
{
    public interface IOperasyonRepository
    {
        Operasyon ReferansIleBul(int id);
        List<Operasyon> ReferansIleBul(IEnumerable<int> referanslar);
    }
}

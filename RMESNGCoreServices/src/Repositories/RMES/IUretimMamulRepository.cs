/*
 * Finds one UretimMamul by id, or the list for an uretimId.
 */
using System.Collections.Generic;
using R_MES.NG.Models.RMES;

namespace R_MES.NG.Core.Repositories.RMES
{
    public interface IUretimMamulRepository
    {
        UretimMamul IdIleBul(int id);
        List<UretimMamul> UretimIdIleBul(int uretimId);
    }
}

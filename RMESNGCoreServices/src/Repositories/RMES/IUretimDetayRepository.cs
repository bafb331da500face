/*
 * Finds one UretimDetay by id, or the list for an uretimId.
 */
using System.Collections.Generic;
using R_MES.NG.Models.RMES;

namespace R_MES.NG.Core.Repositories.RMES
{
    public interface IUretimDetayRepository
    {
        UretimDetay IdIleBul(int id);
        List<UretimDetay> UretimIdIleBul(int uretimId);
    }
}

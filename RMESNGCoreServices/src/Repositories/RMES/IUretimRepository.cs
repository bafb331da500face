/*
 * Finds one Uretim by id or by an uretimNo string, or returns a list that matches UretimOptions.
 */
using System.Collections.Generic;
using R_MES.NG.Models.RMES;
using R_MES.NG.Models.RMES.Filter;

namespace R_MES.NG.Core.Repositories.RMES
{
    public interface IUretimRepository
    {
        Uretim IdIleBul(int id);
        Uretim FisNoIleBul(string uretimNo);
        List<Uretim> FiltreIleBul(UretimOptions options);
    }
}

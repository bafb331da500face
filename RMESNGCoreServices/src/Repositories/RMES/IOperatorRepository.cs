/*
 * Finds one Operator by kartKodu or by parola.
 */
using R_MES.NG.Models.RMES;

namespace R_MES.NG.Core.Repositories.RMES
{
    public interface IOperatorRepository
    {
        Operator KartKoduIleBul(string kartKodu);
        Operator ParolaIleBul(string parola);
    }
}

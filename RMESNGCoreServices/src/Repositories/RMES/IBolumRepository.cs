/*
 * Repository counterpart of IBolumService: it finds a Bolum or an Operator list by kartKodu or by
 * parola.
 */
using System.Collections.Generic;
using R_MES.NG.Models.RMES;

namespace R_MES.NG.Core.Repositories.RMES
{
    public interface IBolumRepository
    {
        Bolum KartKoduIleBul(string kartKodu);
        List<Operator> KartKoduIleBolumdekiOperatorleriBul(string kartKodu);
        Bolum ParolaIleBul(string parola);
        List<Operator> ParolaIleBolumdekiOperatorleriBul(string parola);
    }
}

/*
 * Finds a Bolum, or an Operator list, by either kartKodu or parola; each lookup key has both
 * forms.
 */
using System.Collections.Generic;
using R_MES.NG.Models.RMES;

namespace R_MES.NG.Core.Services.RMES
{
    public interface IBolumService
    {
        Bolum KartKoduIleBolumBul(string kartKodu);
        List<Operator> KartKoduIleBolumdekiOperatorleriBul(string kartKodu);
        Bolum ParolaIleBolumBul(string parola);
        List<Operator> ParolaIleBolumdekiOperatorleriBul(string parola);
    }
}

using R_MES.NG.Models.RMES;

namespace R_MES.NG.Core.Services.RMES
{
    /// <summary>
    /// Finds an operator either by card code or by password alone, so each lookup takes a single
    /// string key with no user name.
    /// </summary>
    public interface IOperatorService
    {
        #region Kart Kodu İle Operatör Bulma

        /// <summary>
        /// Belirtilen kart koduyla operatörü bulur.
        /// </summary>
        /// <param name="kartKodu">Operatör kart kodu</param>
        /// <returns>Bulunan operatör nesnesi</returns>
        Operator KartKoduIleOperatorBul(string kartKodu);

        /// <summary>
        /// Belirtilen parolayla operatörü bulur.
        /// </summary>
        /// <param name="parola">Operatör parolası</param>
        /// <returns>Bulunan operatör nesnesi</returns>
        Operator ParolaIleOperatorBul(string parola);

		#endregion
	}
}

using R_MES.NG.Models.RMES;

namespace R_MES.NG.Core.Services.RMES
{
    /// <summary>
    /// Fetches a single production operation by its own ID, not by the ID of the production it
    /// belongs to.
    /// </summary>
    public interface IUretimOperasyonService
    {
        #region Id İle Operasyon Bulma
        /// <summary>
        /// Belirtilen ID'ye sahip bir üretim operasyonunu bulur.
        /// </summary>
        /// <param name="uretimOperasyonId">Aranan üretim operasyonunun ID'si</param>
        /// <returns>ID ile bulunan üretim operasyonu nesnesi</returns>
        UretimOperasyon IdIleUretimOperasyonBul(int uretimOperasyonId);
    }
    #endregion
}

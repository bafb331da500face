using System.Collections.Generic;
using R_MES.NG.Models.RMES;

namespace R_MES.NG.Core.Services.RMES
{
    /// <summary>
    /// Looks up operations by reference number. The list overload takes any sequence of references
    /// so several operations can be fetched in one call.
    /// </summary>
    public interface IOperasyonService
    {
        #region Referans Id İle Operasyon Bulma

        /// <summary>
        /// Belirtilen referans numarasına sahip operasyonu bulur.
        /// </summary>
        /// <param name="id">Operasyon referans numarası</param>
        /// <returns>Bulunan operasyon nesnesi</returns>
        Operasyon ReferansIleOperasyonBul(int id);

        /// <summary>
        /// Belirtilen referans numaralarına sahip operasyonları bulur.
        /// </summary>
        /// <param name="referanslar">Operasyon referans numarası listesi</param>
        /// <returns>Bulunan operasyon nesnelerinin listesi</returns>
        List<Operasyon> ReferansIleOperasyonBul(IEnumerable<int> referanslar);

        #endregion
    }
}

using System.Collections.Generic;
using R_MES.NG.Models.RMES;
using R_MES.NG.Models.RMES.Filter;

namespace R_MES.NG.Core.Services.RMES
{
    /// <summary>
    /// Lot and serial lookups are driven only by the options object, so new search criteria go into
    /// SeriLotOptions and leave this signature unchanged.
    /// </summary>
    public interface ISeriLotService
    {
        #region Filtreye Göre Seri Lotları Bul
        /// <summary>
        /// Belirli filtre kriterlerine göre seri lotları bulur.
        /// </summary>
        /// <param name="options">Seri lot arama seçenekleri</param>
        /// <returns>Filtre kriterlerine uygun seri lot listesi</returns>
        List<SeriLot> FiltreIleSeriLotBul(SeriLotOptions options);
    }
    #endregion
}

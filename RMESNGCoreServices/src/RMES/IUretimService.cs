using System.Collections.Generic;
using R_MES.NG.Models.RMES;
using R_MES.NG.Models.RMES.Filter;

namespace R_MES.NG.Core.Services.RMES
{
    /// <summary>
    /// Production lookups by own ID, slip number, ERP slip ID or filter. The detail, product and
    /// operation lists all take the production ID as their key.
    /// </summary>
    public interface IUretimService
    {
        #region Id İle Uretim Bulma
        /// <summary>
        /// Belirtilen ID'ye sahip bir üretim kaydını bulur.
        /// </summary>
        /// <param name="id">Aranan üretim ID'si</param>
        /// <returns>ID ile bulunan üretim nesnesi</returns>
        Uretim IdIleUretimBul(int id);
        #endregion

        #region Üretim No İle Uretim Bulma
        /// <summary>
        /// Belirtilen üretim numarasına göre üretim kaydını bulur.
        /// </summary>
        /// <param name="uretimNo">Aranan üretim numarası</param>
        /// <returns>Numara ile bulunan üretim nesnesi, yoksa null</returns>
        Uretim FisNoIleUretimBul(string uretimNo);
        #endregion

        #region Filtreye Göre Uretim Bulma
        /// <summary>
        /// Belirtilen filtre kriterlerine göre üretim kayıtlarını bulur.
        /// </summary>
        /// <param name="options">Üretim arama filtreleri ve seçenekleri</param>
        /// <returns>Filtre kriterlerine uygun üretim listesi</returns>
        List<Uretim> FiltreIleUretimBul(UretimOptions options);
        #endregion

        /// <summary>
        /// Belirtilen üretim ID'sine göre ilgili üretimin detay kayıtlarını bulur.
        /// </summary>
        /// <param name="id">Üretim ID'si</param>
        /// <returns>Bulunan üretim detaylarının listesi</returns>
        List<UretimDetay> IdIleUretimDetayBul(int id);

        /// <summary>
        /// Belirtilen üretim ID'sine göre ilgili ürünleri bulur.
        /// </summary>
        /// <param name="id">Üretim ID'si</param>
        /// <returns>Bulunan ürünlerin listesi</returns>
        List<UretimMamul> IdIleUretimMamulBul(int id);

        /// <summary>
        /// Takes a production ID and returns the operations of that production, unlike
        /// IdIleUretimOperasyonBul, which takes the operation's own ID.
        /// </summary>
        List<UretimOperasyon> IdIleOperasyonBul(int id);

        /// <summary>
        /// Looks up a production by the ERP slip ID rather than by its own ID or slip number.
        /// </summary>
        Uretim ERPFisIdIleBul(int erpFisId);
    }
}

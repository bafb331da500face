using System.Collections.Generic;
using R_MES.NG.Models.ERP;
using R_MES.NG.Models.RMES;

namespace R_MES.NG.Core.Services.RMES
{

    /// <summary>
    /// Contract for signing users in and checking their rights. Login looks up by name and password
    /// together, and firm access is checked per ERP firm number, separately from operation rights.
    /// </summary>
    public interface IKullaniciService
    {
        /// <summary>
        /// Belirtilen kullanıcı adı ve parola ile kullanıcıyı bulur.
        /// </summary>
        /// <param name="ad">Kullanıcının adı</param>
        /// <param name="parola">Kullanıcının parolası</param>
        /// <returns>Bulunan kullanıcı nesnesi</returns>
        Kullanici KullaniciBul(string ad, string parola);

        /// <summary>
        /// Belirtilen kullanıcının belirtilen işlem için yetkisi olup olmadığını kontrol eder.
        /// </summary>
        /// <param name="id">Kullanıcının referans numarası</param>
        /// <param name="yetki">Kontrol edilmek istenen yetki</param>
        /// <returns>Yetki varsa true, yoksa false</returns>
        bool YetkiVarMi(int id, KullaniciYetki yetki);

        /// <summary>
        /// Belirtilen kullanıcının tanımlı olduğu ERP firmalarını listeler.
        /// </summary>
        /// <param name="ad">Kullanıcının adı</param>
        /// <param name="parola">Kullanıcının şifresi</param>
        /// <returns>Kullanıcıya ait ERP firmalarının listesi</returns>
        List<Firma> KullaniciyaTanimliERPFirmalariniAl(string ad, string parola);

        /// <summary>
        /// Belirtilen kullanıcının belirtilen ERP firması için yetkisi olup olmadığını kontrol eder.
        /// </summary>
        /// <param name="kullaniciId">Kullanıcının referans numarası</param>
        /// <param name="erpFirmaNo">ERP firma numarası</param>
        /// <returns>Yetki varsa true, yoksa false</returns>
        bool KullanicininFirmaYetkisiVarMi(int kullaniciId, int erpFirmaNo);
    }
}

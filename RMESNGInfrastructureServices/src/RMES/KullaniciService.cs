/*
 * Checks user credentials and permissions, and narrows the ERP company list to the companies a
 * user may use. A login is verified by encrypting the given password with a UserCryptoManager
 * keyed by the user's id and comparing the result to the stored value. Permissions are a string
 * decrypted the same way, with one character per permission number. The user with id 1 passes
 * every permission and company check below.
 */
namespace R_MES.NG.Infrastructure.Services.RMES
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Core.Exceptions;
    using Core.Repositories.RMES;
    using Core.Services;
    using Core.Services.RMES;
    using Core.Cryptography;
    using Models.RMES;

    /// <inheritdoc />
    public class KullaniciService : RMESServiceBase, IKullaniciService
    {
        public KullaniciService(IServiceContext serviceContext, IRMESRepositoryContext rmesRepositoryContext) : base(serviceContext, rmesRepositoryContext) { }

        /// <inheritdoc />
        public Kullanici KullaniciBul(string ad, string parola)
        {
            if (ad == null) throw new ArgumentNullException(nameof(ad));
            if (parola == null) throw new ArgumentNullException(nameof(parola));

            var kullanici = RMESRepositoryContext.KullaniciRepository.Bul(ad);
            if (kullanici == null) return null;

            // A wrong password gives null, the same result as an unknown name, so callers cannot
            // tell the two apart.
            if (kullanici.Parola != new UserCryptoManager(kullanici.Id).Encrypt(parola))
                return null;

            // The returned object has its password and permission fields blanked, so YetkiVarMi
            // reloads the user by id instead of relying on this object.
            kullanici.Parola = string.Empty;
            kullanici.Yetki = string.Empty;
            return kullanici;
        }

        /// <inheritdoc />
        public bool YetkiVarMi(int id, KullaniciYetki yetki)
        {
            if (id <= 0) throw new ArgumentOutOfRangeException(nameof(id));
            if (!Enum.IsDefined(typeof(KullaniciYetki), yetki)) throw new ArgumentException($"'{(int) yetki}' numaralı yetki tanımlı değil");

            var kullanici = RMESRepositoryContext.KullaniciRepository.Bul(id);
            if (kullanici == null) throw new NotFoundException($"{id} referansına ait bir kullanıcı bulunamadı");

            if (kullanici.Id == 1) return true;

            var decryptedYetki = new UserCryptoManager(kullanici.Id).Decrypt(kullanici.Yetki);
            var yetkiNo = (int) yetki;
            // Character N-1 holds permission N: with a decrypted value "0110", permission 3 reads
            // index 2 and gives true, while permission 5 is past the end and gives false.
            if (decryptedYetki.Length < yetkiNo) return false;

            return decryptedYetki[yetkiNo - 1] == '1';
        }

        /// <inheritdoc />
        public List<Models.ERP.Firma> KullaniciyaTanimliERPFirmalariniAl(string ad, string parola)
        {
            if (ad == null) throw new ArgumentNullException(nameof(ad));
            if (parola == null) throw new ArgumentNullException(nameof(parola));

            var kullanici = KullaniciBul(ad, parola);
            if (kullanici == null) throw new NotFoundException("Kullanıcı bulunamadı");

            var erpFirmalari = ServiceContext.ERPServiceContext.FirmaService.FirmalariAl();
            if (kullanici.Id == 1) return erpFirmalari;

            var firmaNumaralari = RMESRepositoryContext.KullaniciRepository.KullaniciyaTanimliERPFirmaNumaralariniAl(kullanici.Id);
            // Keeps the ERP order: with companies 1, 2 and 3 and assigned numbers {3, 1}, the
            // result is companies 1 and 3.
            return erpFirmalari.Where(x => firmaNumaralari.Any(y => x.Numara == y)).ToList();
        }

        /// <inheritdoc />
        public bool KullanicininFirmaYetkisiVarMi(int kullaniciId, int erpFirmaNo)
        {
            if (kullaniciId <= 0) throw new ArgumentOutOfRangeException(nameof(kullaniciId));

            var firmaNumaralari = RMESRepositoryContext.KullaniciRepository.KullaniciyaTanimliERPFirmaNumaralariniAl(kullaniciId);
            if (kullaniciId == 1) return true;

            return firmaNumaralari.Contains(erpFirmaNo);
        }
    }
}

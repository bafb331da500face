using System;
using System.Security.Cryptography;
using System.Text;

namespace R_MES.NG.Core.Cryptography
{
    /// <summary>
    /// Encrypts a user's password and permission text with AES, keyed by the user's id. The same
    /// text and id always give the same Base64 ciphertext, so a stored password can be compared in
    /// its encrypted form.
    /// </summary>
    public class UserCryptoManager
    {
        private readonly byte[] _key;
        private readonly byte[] _iv;

        public UserCryptoManager(int userId)
        {
            _key = SHA256.HashData(Encoding.UTF8.GetBytes($"R-MES.NG:user:{userId}"));
            _iv = MD5.HashData(Encoding.UTF8.GetBytes($"R-MES.NG:iv:{userId}"));
        }

        public string Encrypt(string text)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = _key;
                return Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(text ?? string.Empty), _iv));
            }
        }

        public string Decrypt(string text)
        {
            if (string.IsNullOrEmpty(text)) return string.Empty;

            using (var aes = Aes.Create())
            {
                aes.Key = _key;
                return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(text), _iv));
            }
        }
    }
}

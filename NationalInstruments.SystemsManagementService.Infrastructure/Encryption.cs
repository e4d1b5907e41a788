// Written new (service infrastructure library, not in the tree): the encryption of the secrets jobs carry.
using System;
using System.Security.Cryptography;
using System.Text;

namespace NationalInstruments.SystemsManagementService.Infrastructure.Jobs
{
    /// <summary>
    /// AES with the configured key (base64): each value gets its own IV, stored before the cipher text.
    /// </summary>
    public class AESSystemsManagementEncryptionProvider : ISystemsManagementEncryptionProvider
    {
        private readonly byte[] _key;

        public AESSystemsManagementEncryptionProvider(string base64Key)
        {
            _key = Convert.FromBase64String(base64Key);
        }

        public string Encrypt(string plainText)
        {
            using var aes = Aes.Create();
            aes.Key = _key;
            aes.GenerateIV();
            var cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), aes.IV);
            var result = new byte[aes.IV.Length + cipher.Length];
            aes.IV.CopyTo(result, 0);
            cipher.CopyTo(result, aes.IV.Length);
            return Convert.ToBase64String(result);
        }

        public string Decrypt(string cipherText)
        {
            var data = Convert.FromBase64String(cipherText);
            using var aes = Aes.Create();
            aes.Key = _key;
            var iv = data.AsSpan(0, aes.BlockSize / 8).ToArray();
            return Encoding.UTF8.GetString(aes.DecryptCbc(data.AsSpan(iv.Length).ToArray(), iv));
        }
    }

    /// <summary>
    /// RSA with a key pair made when the service starts: what it encrypts can be read back while the service runs.
    /// </summary>
    public class RSASystemsManagementEncryptionProvider : ISystemsManagementEncryptionProvider
    {
        private readonly RSA _rsa = RSA.Create(2048);

        public string Encrypt(string plainText)
            => Convert.ToBase64String(_rsa.Encrypt(Encoding.UTF8.GetBytes(plainText), RSAEncryptionPadding.OaepSHA256));

        public string Decrypt(string cipherText)
            => Encoding.UTF8.GetString(_rsa.Decrypt(Convert.FromBase64String(cipherText), RSAEncryptionPadding.OaepSHA256));
    }
}

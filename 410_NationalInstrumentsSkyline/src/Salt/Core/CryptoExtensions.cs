/*
 * Encrypts and decrypts strings with an RSA key kept in the CSP key container named
 * SystemsManagement, using a new provider that is disposed after each call. Plain text is handled
 * as UTF-8 bytes and ciphertext as Base64.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace NationalInstruments.Skyline.Salt.Core
{
    public static class CryptoExtensions
    {
        public static string Encrypt(this string data)
        {
            using (var provider = GetSystemsManagementCryptoProvider())
            {
                var parameters = provider.ExportParameters(false);
                provider.ImportParameters(parameters);

                var bytes = Encoding.UTF8.GetBytes(data);
                // The false argument selects PKCS#1 v1.5 padding rather than OAEP, and Decrypt
                // uses the same. Input longer than the key allows throws CryptographicException.
                return Convert.ToBase64String(provider.Encrypt(bytes, false));
            }
        }

        public static string Decrypt(this string data)
        {
            using (var provider = GetSystemsManagementCryptoProvider())
            {
                var encryptedData = Convert.FromBase64String(data);
                var bytes = provider.Decrypt(encryptedData, false);
                return Encoding.UTF8.GetString(bytes);
            }
        }

        private static RSACryptoServiceProvider GetSystemsManagementCryptoProvider()
        {
            return new RSACryptoServiceProvider(new CspParameters { KeyContainerName = "SystemsManagement" });
        }
    }
}

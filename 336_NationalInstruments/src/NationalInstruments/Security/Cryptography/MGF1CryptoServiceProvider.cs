using System.Security.Cryptography;

namespace NationalInstruments.Security.Cryptography
{
    /// <summary>
    /// The mask generation function MGF1 of PKCS #1 (RFC 8017, B.2.1) over the hash it is given, as SRP.K uses it
    /// to make the session key. Its output is two blocks of that hash (40 bytes over SHA-1), the length of the
    /// session key of RFC 2945.
    /// </summary>
    internal class MGF1CryptoServiceProvider
    {
        private readonly HashAlgorithm _hash;

        public MGF1CryptoServiceProvider(HashAlgorithm hash)
        {
            _hash = hash;
        }

        public byte[] ComputeHash(byte[] buffer)
        {
            return Mono.Security.Cryptography.PKCS1.MGF1(_hash, buffer, 2 * _hash.HashSize / 8);
        }
    }
}

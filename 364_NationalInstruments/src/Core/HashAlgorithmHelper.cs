using System.Security.Cryptography;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Creates the hash algorithms that checksums are computed with.
    /// </summary>
    public static class HashAlgorithmHelper
    {
        /// <summary>
        /// Creates a SHA-256 hash algorithm.
        /// </summary>
        /// <returns>The algorithm; the caller disposes it.</returns>
        public static SHA256 CreateSHA256()
        {
            return SHA256.Create();
        }

        /// <summary>
        /// Creates a SHA-512 hash algorithm.
        /// </summary>
        /// <returns>The algorithm; the caller disposes it.</returns>
        public static SHA512 CreateSHA512()
        {
            return SHA512.Create();
        }
    }
}

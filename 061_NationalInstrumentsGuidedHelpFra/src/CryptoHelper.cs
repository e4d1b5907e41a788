using System;
using System.Security.Cryptography;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// Helper class to provide Cryptography related functions.
    /// </summary>
    /// <NIPriority>salmon</NIPriority>
    public static class CryptoHelper
    {
        /// <summary>
        /// One instance is shared by every call, so calls must not overlap across threads.
        /// </summary>
        private static SHA256Managed _sha256Managed = new SHA256Managed();

        /// <summary>
        /// Create a SHA-256 key from the provided data.
        /// </summary>
        /// <param name="data">The data to be hashed.</param>
        /// <returns>The generated SHA-256 key.</returns>
        /// <NIPriority>salmon</NIPriority>
        public static Byte[] CreateSHA256Key(Byte[] data)
        {
            return _sha256Managed.ComputeHash(data);
        }

        /// <summary>
        /// Create a SHA-256 key from the provided data in string format.
        /// </summary>
        /// <param name="data">The data to be hashed.</param>
        /// <returns>The generated SHA-256 key.</returns>
        /// <NIPriority>salmon</NIPriority>
        public static String CreateSHA256KeyString(Byte[] data)
        {
            // The text form is upper-case hex byte pairs joined by hyphens, e.g. "AB-01-...", 95
            // characters for the 32-byte hash.
            return BitConverter.ToString(CreateSHA256Key(data));
        }
    }
}

using System;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// The SHA-256 hash of a VI's compiled code, as the native compiler returns it (32 bytes). It is kept in the VI's
    /// built package (serialized with it) and written, Base64-encoded, as the inline hash of the external member
    /// dependencies of the packages that inline the VI.
    /// </summary>
    [Serializable]
    public sealed class Sha256Hash
    {
        private readonly byte[] _hash;

        /// <summary>
        /// The hash of a VI not compiled yet: 32 zero bytes.
        /// </summary>
        public static readonly Sha256Hash DefaultHash = new Sha256Hash(new byte[32]);

        /// <summary>
        /// Creates the hash from the compiler's bytes (copied).
        /// </summary>
        public Sha256Hash(byte[] hash)
        {
            _hash = (byte[])hash.Clone();
        }

        /// <summary>
        /// The hash's bytes, Base64-encoded.
        /// </summary>
        public string Base64Encoding => Convert.ToBase64String(_hash);
    }
}

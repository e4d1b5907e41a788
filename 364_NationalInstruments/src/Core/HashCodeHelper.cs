namespace NationalInstruments.Core
{
    /// <summary>
    /// Combines hash codes.
    /// </summary>
    public static class HashCodeHelper
    {
        public static int CombineHashCodes(int hash1, int hash2)
        {
            unchecked
            {
                return ((hash1 << 5) + hash1) ^ hash2;
            }
        }

        public static int CombineHashCodes(params int[] hashes)
        {
            var hash = 0;
            for (var i = 0; i < hashes.Length; i++)
            {
                hash = i == 0 ? hashes[0] : CombineHashCodes(hash, hashes[i]);
            }
            return hash;
        }
    }
}

using System.Collections.Generic;

namespace NationalInstruments
{
    /// <summary>
    /// Lets a key and value pair be taken apart as <c>var (key, value) = pair</c>, which .NET Framework 4.8 does not offer.
    /// </summary>
    public static class KeyValuePairExtensions
    {
        /// <summary>
        /// Gives the key and the value of the pair.
        /// </summary>
        public static void Deconstruct<TKey, TValue>(this KeyValuePair<TKey, TValue> pair, out TKey key, out TValue value)
        {
            key = pair.Key;
            value = pair.Value;
        }
    }
}

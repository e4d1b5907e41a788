using System.Collections.Generic;

namespace NationalInstruments.Skyline.MessageBus
{
    /// <summary>
    /// This static class is used to extend <see cref="IDictionary{TKey,TValue}"/> objects to add functionalities.
    /// </summary>
    public static class DictionaryExtension
    {
        /// <summary>
        /// Checks equality between two dictionaries
        /// </summary>
        /// <typeparam name="TKey">Key type in first and second</typeparam>
        /// <typeparam name="TValue">Value type in first and second</typeparam>
        /// <param name="first">First dictionary</param>
        /// <param name="second">Second dictionary</param>
        /// <returns>True if the dictionaries have the same number of keys and they have equal values
        /// </returns>
        public static bool DictionaryEqual<TKey, TValue>(this IDictionary<TKey, TValue> first, IDictionary<TKey, TValue> second)
        {
            return DictionaryEqual(first, second, null);
        }

        /// <summary>
        /// Checks equality between two dictionaries
        /// </summary>
        /// <typeparam name="TKey">Key type in first and second</typeparam>
        /// <typeparam name="TValue">Value type in first and second</typeparam>
        /// <param name="first">First dictionary</param>
        /// <param name="second">Second dictionary</param>
        /// <param name="valueComparer">value comparer, can be NULL for default equality comparer, to perform check on value structure rather than object reference</param>
        /// <returns>True if the dictionaries have the same number of keys and they have equal values</returns>
        public static bool DictionaryEqual<TKey, TValue>(this IDictionary<TKey, TValue> first, IDictionary<TKey, TValue> second, IEqualityComparer<TValue> valueComparer)
        {
            // shortcut check for same dictionary
            if (first == second)
            {
                // Reference equality also covers both being null, so two null dictionaries count
                // as equal.
                return true;
            }

            // if references are individually null
            if( first == null || second == null )
            {
                return false;
            }

            // check on count
            if (first.Count != second.Count)
            {
                // With the counts equal, checking that every key of first exists in second is
                // enough to prove both hold the same key set.
                return false;
            }

            // local value so we can have valueComparer being null
            valueComparer = valueComparer ?? EqualityComparer<TValue>.Default;

            foreach (var kvp in first)
            {
                TValue secondValue;
                // Keys are looked up with second's own key comparer, so dictionaries with
                // different key comparers can compare unequal depending on argument order.
                if (!second.TryGetValue(kvp.Key, out secondValue))
                {
                    return false;
                }

                // if values not equal, return false
                if (!valueComparer.Equals(kvp.Value, secondValue))
                {
                    return false;
                }
            }

            return true;
        }
    }
}

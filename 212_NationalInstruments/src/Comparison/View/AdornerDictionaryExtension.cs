/*
 * Looks up an adorner held weakly under a key. It returns true only when the adorner is still
 * alive and its Parent is set. A null dictionary, null key, missing key, collected target or
 * adorner without a parent all return false with a null out value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Documents;

namespace NationalInstruments.Comparison.View
{
    /// <summary>
    /// Extension method for IDictionary to get Adorner.
    /// </summary>
    public static class AdornerDictionaryExtension
    {
        /// <summary>
        /// Get an Adorner from the dictionary.
        /// </summary>
        public static bool TryGetAdorner(
            this IDictionary<object, WeakReference<Adorner>> adornerDictionary,
            object key,
            out Adorner returnAdorner)
        {
            WeakReference<Adorner> weakRefAdornerContainer;
            Adorner adorner;

            // The conditions short-circuit in order, so TryGetValue is never called with a null
            // key and TryGetTarget is never called on a missing entry.
            if (adornerDictionary != null &&
                key != null &&
                adornerDictionary.TryGetValue(key, out weakRefAdornerContainer) &&
                weakRefAdornerContainer.TryGetTarget(out adorner) &&
                adorner.Parent != null)
            {
                returnAdorner = adorner;
                return true;
            }
            else
            {
                returnAdorner = null;
                return false;
            }
        }
    }
}

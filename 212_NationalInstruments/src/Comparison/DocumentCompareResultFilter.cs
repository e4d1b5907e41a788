using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;

namespace NationalInstruments.Comparison
{
    /// <summary>
    /// Implementation for ICompareResultFilter.
    /// It has a union of serveral ICompareResultFilter, according to the element wrapper type.
    /// </summary>
    public class DocumentCompareResultFilter
    {
        /// <summary>
        /// Keyed by the exact element wrapper type; GetSubFilter does no base-type lookup. A null
        /// filter may be stored as a value.
        /// </summary>
        private IDictionary<Type, ICompareResultFilter> _filterDictionary = new Dictionary<Type, ICompareResultFilter>();
        /// <summary>
        /// Add sub filter for a specific elementWrapper Type.
        /// </summary>
        /// <param name="type">The element wrapper type.</param>
        /// <param name="compareResultFilter">The compare result filter</param>
        public void AddSubFilter(Type type, ICompareResultFilter compareResultFilter)
        {
            if (type != null)
            {
                // A second filter for the same type replaces the first. A null type is ignored
                // without error.
                _filterDictionary[type] = compareResultFilter;
            }
        }

        /// <summary>
        /// Get sub filter of a specific elementWrapper Type.
        /// </summary>
        /// <param name="type">The element wrapper type.</param>
        /// <returns>The filter instance. Null if the type has not any filter.</returns>
        public ICompareResultFilter GetSubFilter(Type type)
        {
            if (type != null)
            {
                ICompareResultFilter subFilter;
                _filterDictionary.TryGetValue(type, out subFilter);
                return subFilter;
            }
            return null;
        }

        /// <summary>
        /// Returns true if this instance equals the other filter.
        /// </summary>
        /// <param name="filter">the filter to compare to.</param>
        /// <returns>true if the hash values are equal; otherwise, false</returns>
        public bool IsTheSame(DocumentCompareResultFilter filter)
        {
            if (filter == null)
                return false;

            // With equal counts, a key missing from the other filter makes the filters differ.
            if (_filterDictionary.Count != filter._filterDictionary.Count)
            {
                return false;
            }
            foreach (KeyValuePair<Type, ICompareResultFilter> keyValuePair in _filterDictionary)
            {
                ICompareResultFilter anotherSubFilter;
                if(!filter._filterDictionary.TryGetValue(keyValuePair.Key, out anotherSubFilter) ||
                    !CompareResultFilterExtensions.IsTheSameUtility(keyValuePair.Value, anotherSubFilter))
                {
                    return false;
                }
            }
            return true;
        }


    }
}

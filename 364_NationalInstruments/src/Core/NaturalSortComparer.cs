using System;
using System.Collections.Generic;

// Written new from its callers (341's stacked tree layout sorts rows and blocks with it, 371's channel comparer sorts
// channel names and aliases with it): no part holds it.
namespace NationalInstruments.Core
{
    /// <summary>
    /// Compares strings in the natural order of <see cref="NaturalSort"/> (numbers within them by value).
    /// </summary>
    public sealed class NaturalSortComparer : IComparer<string>
    {
        private readonly StringComparison _comparisonType;

        /// <summary>
        /// Initializes a new instance of the <see cref="NaturalSortComparer"/> class comparing with the current culture.
        /// </summary>
        public NaturalSortComparer()
            : this(StringComparison.CurrentCulture)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NaturalSortComparer"/> class.
        /// </summary>
        /// <param name="comparisonType">The culture-based comparison the text between numbers is compared with.</param>
        public NaturalSortComparer(StringComparison comparisonType)
        {
            _comparisonType = comparisonType;
        }

        /// <inheritdoc />
        public int Compare(string x, string y)
        {
            return NaturalSort.Compare(x, y, _comparisonType);
        }
    }
}

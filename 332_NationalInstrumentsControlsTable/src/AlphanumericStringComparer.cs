/*
 * Orders strings, and any objects through their ToString text, by delegating to
 * NaturalSort.Compare with one fixed StringComparison, which defaults to the current culture.
 */
using System;
using System.Collections.Generic;

using NationalInstruments.Core;

namespace NationalInstruments.Controls.Tables
{
    public class AlphanumericStringComparer : IComparer<String>, IComparer<object>
    {
        private readonly StringComparison _comparisonMode;

        public AlphanumericStringComparer()
            : this(StringComparison.CurrentCulture)
        {
        }

        public AlphanumericStringComparer(StringComparison comparisonMode)
        {
            _comparisonMode = comparisonMode;
        }

        public int Compare(string x, string y)
        {
            return NaturalSort.Compare(x, y, _comparisonMode);
        }

        public int Compare(object x, object y)
        {
            // A null object stays null rather than becoming empty text, so NaturalSort.Compare
            // decides where nulls sort.
            var xStr = x != null ? x.ToString() : null;
            var yStr = y != null ? y.ToString() : null;

            return Compare(xStr, yStr);
        }
    }
}

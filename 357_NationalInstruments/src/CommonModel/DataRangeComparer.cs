using System;
using System.Collections.Generic;
using NationalInstruments.DataTypes;

namespace NationalInstruments.CommonModel
{
    // Written new: orders a case structure's data ranges by their low ends (351's CaseStructure sorts its ranges with it
    // before it joins the ones that overlap or border, to find a value no case takes).

    /// <summary>
    /// Orders data ranges by their low ends: a range open below first, then by the low value, ties by the high end (a
    /// range open above last).
    /// </summary>
    public sealed class DataRangeComparer : IComparer<DataRange>
    {
        private readonly StringComparison _stringComparison;

        /// <summary>Initializes a new instance of the <see cref="DataRangeComparer"/> class.</summary>
        /// <param name="selectorType">The type of the selector the ranges select on.</param>
        /// <param name="stringComparison">How string values compare.</param>
        public DataRangeComparer(ValriTor selectorType, StringComparison stringComparison)
        {
            SelectorType = selectorType;
            _stringComparison = stringComparison;
        }

        /// <summary>Gets the type of the selector the ranges select on.</summary>
        public ValriTor SelectorType { get; }

        /// <inheritdoc />
        public int Compare(DataRange x, DataRange y)
        {
            if (ReferenceEquals(x, y))
            {
                return 0;
            }
            if (x == null || x.IsEmpty)
            {
                return y == null || y.IsEmpty ? 0 : -1;
            }
            if (y == null || y.IsEmpty)
            {
                return 1;
            }
            int low = CompareEnds(x.LowValue, y.LowValue, -1);
            return low != 0 ? low : CompareEnds(x.HighValue, y.HighValue, 1);
        }

        // An open end (null) lies beyond every value: below them at the low end (sign -1), above them at the high end.
        private int CompareEnds(object x, object y, int openSign)
        {
            if (x == null || y == null)
            {
                return x == null && y == null ? 0 : (x == null ? openSign : -openSign);
            }
            return DataRange.CompareValues(x, y, _stringComparison);
        }
    }
}

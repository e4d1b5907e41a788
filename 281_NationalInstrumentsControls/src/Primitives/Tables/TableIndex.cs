using System;
using System.Collections.Generic;
using System.ComponentModel;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// Provides a row index and column index to specify a cell location.
    /// </summary>
    [TypeConverter(typeof(TableIndexConverter))]
    public struct TableIndex : IEquatable<TableIndex>
    {
        /// <summary>
        /// As a struct, default(TableIndex) is (0, 0), which equals Origin, not Invalid. An unset
        /// index can only be told apart if it starts as Invalid.
        /// </summary>
        private readonly int _privateBackingFieldForProperty_RowIndex;
        private readonly int _privateBackingFieldForProperty_ColumnIndex;
        /// <summary>
        /// A reference to an index that is invalid.
        /// </summary>
        ///
        /// <value>
        /// The invalid.
        /// </value>
        public static readonly TableIndex Invalid = new TableIndex(int.MinValue, int.MinValue);
        /// <summary>
        /// A reference to the origin index (0, 0).
        /// </summary>
        ///
        /// <value>
        /// The origin.
        /// </value>
        public static readonly TableIndex Origin = new TableIndex(0, 0);
        /// <summary>
        /// Initializes a new instance of the <see cref="TableIndex"/> class.
        /// </summary>
        public TableIndex(int rowIndex, int columnIndex)
        {
            _privateBackingFieldForProperty_RowIndex = rowIndex;
            _privateBackingFieldForProperty_ColumnIndex = columnIndex;
        }
        /// <summary>
        /// Gets the row index.
        /// </summary>
        ///
        /// <value>
        /// The row index.
        /// </value>
        public int RowIndex
        {
            get
            {
                return _privateBackingFieldForProperty_RowIndex;
            }
        }
        /// <summary>
        /// Gets the column index.
        /// </summary>
        ///
        /// <value>
        /// The column index.
        /// </value>
        public int ColumnIndex
        {
            get
            {
                return _privateBackingFieldForProperty_ColumnIndex;
            }
        }
        /// <summary>
        /// Determines if the TableIndex is equal to another.
        /// </summary>
        /// <param name="other">The TableIndex to compare to.</param>
        /// <returns>True if equal, false if otherwise.</returns>
        public bool Equals(TableIndex other)
        {
            return EqualityComparer<int>.Default.Equals(RowIndex, other.RowIndex)
                   && EqualityComparer<int>.Default.Equals(ColumnIndex, other.ColumnIndex);
        }
        /// <summary>
        /// Operator to determine two values (left, right) are equal
        /// </summary>
        public static bool operator ==(TableIndex left, TableIndex right)
        {
            return left.Equals(right);
        }
        /// <summary>
        /// Overloaded inequality operator.
        /// </summary>
        /// <param name="left">left argument</param>
        /// <param name="right">right argument</param>
        /// <returns>true if not equal, false if equal.</returns>
        public static bool operator !=(TableIndex left, TableIndex right)
        {
            return !(left == right);
        }
        /// <summary>
        /// Overrides object.Equals to allow comparsion to other objects.
        /// </summary>
        /// <param name="obj">The object to compare to.</param>
        /// <returns>True if equal, false if otherwise.</returns>
        public override bool Equals(object obj)
        {
            // A boxed TableIndex compares by value. Null or any other type gives false.
            return obj is TableIndex && Equals((TableIndex)obj);
        }
        /// <summary>
        /// Insures that if two indexes are equal, they return the same hash code.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            // hash = rowHash * 33 ^ columnHash, so swapping row and column usually changes the
            // hash. For instance, with row hash 1 and column hash 2, (1 << 5) + 1 = 33 and 33 ^ 2
            // = 35. Overflow wraps in the default unchecked context.
            int hashCode = RowIndex.SafeGetHashCode();
            hashCode = ((hashCode << 5) + hashCode) ^ ColumnIndex.SafeGetHashCode();
            return hashCode;
        }
        /// <summary>
        /// Overrides Object.ToString to print an index in (Row, Column) format.
        /// </summary>
        /// <returns>The string item index.</returns>
        public override string ToString()
        {
            // Row first, then column, for example "(3, 4)". Invalid prints int.MinValue for both
            // values.
            return "({0}, {1})".FormatWithCurrentCulture(RowIndex, ColumnIndex);
        }
    }
}

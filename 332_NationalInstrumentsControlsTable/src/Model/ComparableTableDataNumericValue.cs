using System;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Base class for an <see cref="ITableDataNumericValue{T}"/> that can be compared and checked for equality by value.
    /// </summary>
    /// <typeparam name="T">The type of the data.</typeparam>
    public abstract class ComparableTableDataNumericValue<T> : ITableDataNumericValue<T>
        where T : IComparable, IEquatable<T>
    {
        /// <inheritdoc cref="ITableDataNumericValue{T}.Value"/>
        public abstract T Value { get; set; }

        /// <inheritdoc cref="ITableDataNumericValue{T}.FormattedUnits"/>
        public abstract string FormattedUnits { get; }

        /// <inheritdoc cref="ITableDataNumericValue{T}.DefaultValue"/>
        public abstract T DefaultValue { get; }

        /// <inheritdoc cref="ITableDataNumericValue{T}.MaximumValue"/>
        public abstract T MaximumValue { get; }

        /// <inheritdoc cref="ITableDataNumericValue{T}.MinimumValue"/>
        public abstract T MinimumValue { get; }

        /// <inheritdoc cref="ITableDataNumericValue{T}.ValueFormatter"/>
        public abstract IValueFormatter ValueFormatter { get; }

        /// <inheritdoc cref="ITableDataNumericValue{T}.NumericCoercionMode"/>
        public abstract NumericCoercionMode NumericCoercionMode { get; }

        /// <inheritdoc />
        public int CompareTo(object obj)
        {
            // Ordering looks at Value only. Null ranks as smaller; any other object that is not
            // ITableDataNumericValue<T> ranks as greater, because -1 is returned.
            if (obj is ITableDataNumericValue<T> other)
            {
                return Value.CompareTo(other.Value);
            }
            return obj is null ? 1 : -1;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // Equality also needs matching limits and units. A value of 5 with minimum 0 and a
            // value of 5 with minimum 1 compare as 0 but are not equal.
            return obj is ITableDataNumericValue<T> other
                && Value.Equals(other.Value)
                && MinimumValue.Equals(other.MinimumValue)
                && MaximumValue.Equals(other.MaximumValue)
                && FormattedUnits.Equals(other.FormattedUnits);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // The hash uses the same four members as Equals, so equal instances hash alike.
            return HashCodeHelper.CombineHashCodes(
                Value?.GetHashCode(),
                MinimumValue?.GetHashCode(),
                MaximumValue?.GetHashCode(),
                FormattedUnits?.GetHashCode());
        }

        /// <inheritdoc />
        public static bool operator ==(ComparableTableDataNumericValue<T> left, ComparableTableDataNumericValue<T> right)
        {
            // A null left operand is equal only to a null right operand.
            return left is null ? right is null : left.Equals(right);
        }

        /// <inheritdoc />
        public static bool operator !=(ComparableTableDataNumericValue<T> left, ComparableTableDataNumericValue<T> right)
        {
            return !(left == right);
        }

        /// <inheritdoc />
        public static bool operator <(ComparableTableDataNumericValue<T> left, ComparableTableDataNumericValue<T> right)
        {
            return left.CompareTo(right) < 0;
        }

        /// <inheritdoc />
        public static bool operator >(ComparableTableDataNumericValue<T> left, ComparableTableDataNumericValue<T> right)
        {
            return left.CompareTo(right) > 0;
        }

        /// <inheritdoc />
        public static bool operator <=(ComparableTableDataNumericValue<T> left, ComparableTableDataNumericValue<T> right)
        {
            return left.CompareTo(right) <= 0;
        }

        /// <inheritdoc />
        public static bool operator >=(ComparableTableDataNumericValue<T> left, ComparableTableDataNumericValue<T> right)
        {
            return left.CompareTo(right) >= 0;
        }
    }
}

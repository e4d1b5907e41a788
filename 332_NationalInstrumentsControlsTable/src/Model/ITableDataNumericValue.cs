using System;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Allow to configure a value to be displayed with or without formatting.
    /// </summary>
    /// <typeparam name="T">
    /// The type of the value (supported types are int, double, uint and any enum type, as well as the nullable versions of these types).
    /// </typeparam>
    public interface ITableDataNumericValue<T> : IComparable
    {
        /// <summary>
        /// The value of the numeric.
        /// </summary>
        T Value { get; }

        /// <summary>
        /// The default value of this <see cref="ITableDataNumericValue{T}"/>.
        /// </summary>
        T DefaultValue { get; }

        /// <summary>
        /// The maximum value of this <see cref="ITableDataNumericValue{T}"/>.
        /// </summary>
        T MaximumValue { get; }

        /// <summary>
        /// The minimum value of this <see cref="ITableDataNumericValue{T}"/>.
        /// </summary>
        T MinimumValue { get; }

        /// <summary>
        /// A class that controls the formatting of the numeric value within this <see cref="ITableDataNumericValue{T}"/>.
        /// </summary>
        IValueFormatter ValueFormatter { get; }

        /// <summary>
        /// The coercion mode for a numeric value.
        /// </summary>
        NumericCoercionMode NumericCoercionMode { get; }

        /// <summary>
        /// The formatted Units used to describe the value in this <see cref="ITableDataNumericValue{T}"/>.
        /// </summary>
        string FormattedUnits { get; }
    }
}

using System;
using NumericCoercionMode = NationalInstruments.Controls.NumericCoercionMode;
using IValueFormatter = NationalInstruments.Controls.Primitives.IValueFormatter;

namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Simple version of ITableDataNumericValue{T} that
    /// simply pops any data type into a wrapper class so
    /// that it can be displayed without formatting.
    /// </summary>
    /// <typeparam name="T">Base type of the exposed data.</typeparam>
    public class TableDataSimpleNumericValue<T> : ComparableTableDataNumericValue<T>
       where T : IComparable, IEquatable<T>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="value">The value to be displayed.</param>
        public TableDataSimpleNumericValue(T value)
        {
            // Default, maximum and minimum are all default(T), for example 0 for int. Units are
            // empty and coercion is None. Two such values are therefore equal exactly when their
            // Value is equal.
            Value = value;
            // Each instance gets its own formatter.
            ValueFormatter = new GeneralValueFormatter();
        }

        /// <inheritdoc cref="ITableDataNumericValue{T}.Value"/>
        public override T Value { get; set; }

        /// <inheritdoc cref="ITableDataNumericValue{T}.DefaultValue"/>
        public override T DefaultValue => default(T);

        /// <inheritdoc cref="ITableDataNumericValue{T}.MaximumValue"/>
        public override T MaximumValue => default(T);

        /// <inheritdoc cref="ITableDataNumericValue{T}.MinimumValue"/>
        public override T MinimumValue => default(T);

        /// <inheritdoc cref="ITableDataNumericValue{T}.FormattedUnits"/>
        public override string FormattedUnits => string.Empty;

        /// <inheritdoc cref="ITableDataNumericValue{T}.ValueFormatter"/>
        public override IValueFormatter ValueFormatter { get; }

        /// <inheritdoc cref="ITableDataNumericValue{T}.NumericCoercionMode"/>
        public override NumericCoercionMode NumericCoercionMode => NumericCoercionMode.None;
    }
}

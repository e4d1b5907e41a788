using System;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// A default value for an <see cref="ITableDataNumericValue{T}"/>.
    /// </summary>
    /// <typeparam name="T">The type of the data.</typeparam>
    public class TableDataDefaultNumericValue<T> : ComparableTableDataNumericValue<T>
        where T : IComparable, IEquatable<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TableDataDefaultNumericValue{T}"/> class
        /// using values from a template.
        /// </summary>
        /// <param name="tableDataNumericValue">The <see cref="ITableDataNumericValue{T}"/> to
        /// use as a template for this instance.</param>
        public TableDataDefaultNumericValue(ITableDataNumericValue<T> tableDataNumericValue)
        {
            // Every member is copied from the template once, so later changes to the template's
            // values are not seen here. Reference members such as ValueFormatter still point to
            // the template's objects. Only Value stays settable. The template must be non-null.
            Value = tableDataNumericValue.Value;
            DefaultValue = tableDataNumericValue.DefaultValue;
            MaximumValue = tableDataNumericValue.MaximumValue;
            MinimumValue = tableDataNumericValue.MinimumValue;
            FormattedUnits = tableDataNumericValue.FormattedUnits;
            ValueFormatter = tableDataNumericValue.ValueFormatter;
            NumericCoercionMode = tableDataNumericValue.NumericCoercionMode;
        }

        /// <inheritdoc cref="ITableDataNumericValue{T}.Value"/>
        public override T Value { get; set; }

        /// <inheritdoc cref="ITableDataNumericValue{T}.FormattedUnits"/>
        public override string FormattedUnits { get; }

        /// <inheritdoc cref="ITableDataNumericValue{T}.DefaultValue"/>
        public override T DefaultValue { get; }

        /// <inheritdoc cref="ITableDataNumericValue{T}.MaximumValue"/>
        public override T MaximumValue { get; }

        /// <inheritdoc cref="ITableDataNumericValue{T}.MinimumValue"/>
        public override T MinimumValue { get; }

        /// <inheritdoc cref="ITableDataNumericValue{T}.ValueFormatter"/>
        public override IValueFormatter ValueFormatter { get; }

        /// <inheritdoc cref="ITableDataNumericValue{T}.NumericCoercionMode"/>
        public override NumericCoercionMode NumericCoercionMode { get; }

    }
}

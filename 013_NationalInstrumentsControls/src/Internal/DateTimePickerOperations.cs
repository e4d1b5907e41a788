/*
 * Adapts a struct operations descriptor to IDateTimePickerOperations, so the picker can convert
 * between TValue and DateTime, parse, format and compare. The descriptor is created once per
 * closed generic type and shared by all instances, and each method forwards to it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.DataInfrastructure.Descriptors;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Numeric control operations on a type <typeparamref name="TValue"/> using the standard
    /// .NET type <typeparamref name="TOperations"/> as a delegate for those operations.
    /// </summary>
    /// <typeparam name="TValue">The numeric data type in which the operations will be performed.</typeparam>
    /// <typeparam name="TOperations">The operations type to provide operations on the given value type.</typeparam>
    internal sealed class DateTimePickerOperations<TValue, TOperations> : IDateTimePickerOperations<TValue>
        where TOperations : struct,
        IOpConversion<TValue, DateTime>,
        IOpConversion<DateTime, TValue>,
        IOpFormat<TValue>,
        IOpComparison<TValue>
    {
        private static readonly TOperations _ops = new TOperations();

        /// <inheritdoc />
        public TValue Convert(DateTime value)
        {
            TValue result;
            ConversionResult conversionResult;

            // A failed conversion is only logged as a warning. Whatever TryConvert left in result
            // is still returned, and the caller gets no error.
            conversionResult = _ops.TryConvert(value, out result);

            if (conversionResult != ConversionResult.Success)
            {
                Log.Warning(
                    "Date Time Picker",
                    "Conversion from DateTime '{0}' to {1} '{2}' resulted in {3}.",
                    value,
                    typeof(TValue),
                    result,
                    conversionResult);
            }

            return result;
        }

        /// <inheritdoc />
        public DateTime Convert(TValue value)
        {
            DateTime result;
            ConversionResult conversionResult;

            // As in the other direction, a non-success result is logged and the out value is
            // returned anyway.
            conversionResult = _ops.TryConvert(value, out result);

            if (conversionResult != ConversionResult.Success)
            {
                Log.Warning(
                    "Date Time Picker",
                    "Conversion from {1} '{2}' to DateTime '{0}' resulted in {3}.",
                    value,
                    typeof(TValue),
                    result,
                    conversionResult);
            }

            return result;
        }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "2", Justification = "Pass out of delegate")]
        public bool TryParse(string input, out TValue result)
        {
            // Passes null for both extra TryParse arguments.
            return _ops.TryParse(input, null, null, out result);
        }

        /// <inheritdoc />
        public string ToString(TValue value, string format, IFormatProvider formatProvider)
        {
            return _ops.ToString(value, format, formatProvider);
        }

        /// <inheritdoc />
        public int Compare(TValue left, TValue right)
        {
            // Returns the descriptor's comparison; the interactor only checks it against zero to
            // detect a changed date.
            return _ops.Compare(left, right);
        }
    }
}

using System;
using System.Globalization;
using System.Windows;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.CBSCommon.MeasurementValueFormatter.Resources;
using NationalInstruments.Core;

namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    /// <summary>
    /// Shows values as whole numbers using the "F0" format and never rescales them; typed input has
    /// its unit text stripped before parsing.
    /// </summary>
    internal sealed class IntegerValueFormatter : NumericValueFormatter
    {
        /// <summary>
        /// GUID for the formatter.
        /// </summary>
        public const string FormatterIdentifier = "{9A298A22-2CE2-4703-87A4-EF14CB92CC66}";
        /// <summary>
        /// Initializes a new instance of the <see cref="IntegerValueFormatter"/> class.
        /// </summary>
        public IntegerValueFormatter() : this(new IntegerUnits(Unit.None))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IntegerValueFormatter"/> class based on the provided unit.
        /// </summary>
        /// <param name="baseUnit"></param>
        public IntegerValueFormatter(IUnits baseUnit) : base("F0", baseUnit)
        {
        }

        /// <summary>
        /// Return the number format specifier and unit string.
        /// </summary>
        /// <typeparam name="TValue">Type of value being formatted</typeparam>
        /// <param name="value">Number to format</param>
        /// <param name="args">Value Formatter Arguments</param>
        /// <returns>Number format specifier and unit string</returns>
        public override string FormatValueWithUnit<TValue>(TValue value, ValuePresenterArgs args)
        {
            // Goes through the same path as plain formatting, so this method appends no unit text.
            return FormatCore(value, args);
        }

        /// <summary>
        /// Gets the string representation of the value formatter..
        /// </summary>
        /// <returns>Returns the string representation of the formatter.</returns>
        public override string ToString()
        {
            return "MIVF";
        }

        /// <summary>
        /// The updated unit.
        /// </summary>
        /// <param name="number">number to format.</param>
        /// <returns>The number to format.</returns>
        public override double UpdateUnit(double number)
        {
            // Integer values carry no metric prefix, so the number is returned unchanged.
            return number;
        }

        public override TData Parse<TData>(string value, ValuePresenterArgs args)
        {
            // Unit text is stripped first so the general parser sees only the number; input with
            // non-blank text after the unit raises FormatException here.
            RemoveUnitFromInput(ref value, args.Culture);
            return base.Parse<TData>(value, args);
        }

        public override bool TryParse<TData>(string value, ValuePresenterArgs args, out TData parsedValue)
        {
            // Same stripping as Parse, so both entry points accept the same text; text after the
            // unit is a failed parse rather than an exception.
            try
            {
                RemoveUnitFromInput(ref value, args.Culture);
            }
            catch (FormatException)
            {
                parsedValue = default(TData);
                return false;
            }
            return base.TryParse<TData>(value, args, out parsedValue);
        }

        /// <summary>
        /// Format the given value.
        /// </summary>
        /// <typeparam name="TData">Type of data</typeparam>
        /// <param name="value">value to format</param>
        /// <param name="args">The formatting arguments.</param>
        /// <returns>The formatted value.</returns>
        protected override string FormatCore<TData>(TData value, ValuePresenterArgs args)
        {
            int number;

            try
            {
                // A double is rounded to the nearest integer with ties to even, so 2.5 becomes 2
                // and 3.5 becomes 4; values beyond the Int32 range raise OverflowException.
                number = Convert.ToInt32(value, CultureInfo.InvariantCulture);
            }
            catch (Exception e) when ((e is FormatException || e is OverflowException) && ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                // Non-numeric or out-of-range values show the null-value placeholder instead of
                // throwing.
                return Strings.NullValueStringForCursorsAndMeasurements;
            }

            return GeneralFormatter.Format(number, args);
        }

        protected override Freezable CreateInstanceCore()
        {
            // A new instance starts with integer units of Unit.None.
            return new IntegerValueFormatter();
        }
    }
}

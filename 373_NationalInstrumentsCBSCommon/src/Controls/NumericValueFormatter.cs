using System;
using System.Globalization;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// Formatter for numbers with 5 significant places
    /// </summary>
    public sealed class NumericValueFormatter : GeneralValueFormatter
    {
        /// <summary>
        /// Constructor for NumericValueFormatter
        /// </summary>
        public NumericValueFormatter()
        {
            Format = "N5";
        }

        /// <summary>
        /// Formats a double
        /// </summary>
        /// <param name="value">Value to get a formatted string representation.</param>
        public string FormatValue(double value)
        {
            // Grouping and decimal separators follow the current culture.
            ValuePresenterArgs args = new ValuePresenterArgs(null, CultureInfo.CurrentCulture);
            return Format(value, args);
        }

        /// <summary>
        /// Formats the core.
        /// </summary>
        protected override string FormatCore<TData>(TData value, ValuePresenterArgs args) 
        { 
            if (value == null) { return string.Empty;}

            double val;
            try
            {
                // Strings are parsed with invariant culture. Text that is not numeric, or is out
                // of the double range, is shown as empty.
                val = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            catch (FormatException e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                return string.Empty;
            }
            catch (OverflowException e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                return string.Empty;
            }

            // Determine how many places before the decimal we have.
            int initialPlaces;
            // Log10 of zero is undefined, so zero counts as one place before the decimal.
            if (val == 0)
                initialPlaces = 1;
            else
                initialPlaces = (int)Math.Log10(Math.Abs(val)) + 1;
            
            // Worked values: 123.456 leaves 2 decimals and shows "123.46". 0.01234 leaves 5 and
            // shows "0.01234". 123456 leaves -1, so no decimals and "123,456", which is more than
            // five digits.
            int remainingPlaces = 5 - initialPlaces;

            // How many places can we still use after the decimal? Display the highest number of sig figures possible.
            string formatString = "#,##0";

            // Optional '#' digits drop trailing zeros, so 12.5 shows as "12.5" rather than
            // "12.500".
            if(remainingPlaces > 0)
            {
                formatString += ".";
                formatString += new string('#', remainingPlaces);
            }

            // Output.
            return val.ToString(formatString, args.Culture);
        }
    }
}

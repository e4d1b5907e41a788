using System;
using System.Globalization;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using SR = NationalInstruments.ConfigurationUI.Resources.LocalizedStrings;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// NumericValueFormatter class converts a double value into a string that can be bound to a
    /// combo box without exceeding the ShellTextBox's character limit.
    /// </summary>
    public sealed class NumericValueFormatter : GeneralValueFormatter
    {
        /// <summary>
        /// Initializes a new instance of NumericValueFormatter.
        /// </summary>
        public NumericValueFormatter()
        {
            Format = "N5";
        }

        /// <summary>
        /// Converts a double to a string using numeric formatting.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <returns>The string that represents the formatted double converted from the value.</returns>
        public string FormatValue(double value)
        {
            // Uses no presenter and the current culture for separators.
            var valuePresenterArgs = new ValuePresenterArgs(null, CultureInfo.CurrentCulture);
            return base.Format(value, valuePresenterArgs);
        }

        /// <summary>
        /// Converts a double to a string using numeric formatting. 
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <param name="args">Information revelant to displaying a value.</param>
        /// <returns>The string that represents the formatted double converted from the value.</returns>
        protected override string FormatCore<TData>(TData value, ValuePresenterArgs args)
        {
            // Null, unparsable or out-of-range input all format as an empty string.
            if (value == null)
            {
                return string.Empty;
            }

            double doubleValue;
            try
            {
                // String input is parsed with invariant culture, so "1.5" is read the same in
                // every locale.
                doubleValue = System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            catch (Exception e) when ((e is FormatException || e is OverflowException) && ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                return string.Empty;
            }
            

            // Figure out how many digits comprise the integer portion of the double.  
            int integerDigits;

            // Log10(0) is negative infinity, so zero is counted as one digit.
            if (doubleValue == 0)
            {
                integerDigits = 1;
            }
            else
            {
                // Add one so numbers < 10 don't get a number of integer digits less 
                // than one due to the truncating nature of int cast.
                integerDigits = (int)Math.Log10(Math.Abs(doubleValue)) + 1;
            }

            // Since we can only display sig figs after a "." compute how many sig figs the
            // integer digits take away from the desired period length.  Then use the
            // pattern identifiers to get sig figs up to the period.  Starting the format
            // with "#,##0" before the "#.#...0" format identifiers means the integer
            // part of the number will still be formatted to include commas.
            var numberOfSigFigs = 5 - integerDigits;
            var formatPattern = "#,##0";
            // Examples with 5 digits in all: 123.456 has 3 integer digits and prints "123.46",
            // 0.05 keeps 5 decimals and prints "0.05". 123456.7 has 6 integer digits, gets no
            // decimals and prints "123,457".
            if (numberOfSigFigs > 0)
            {
                // Only append "." if there are digits after it
                formatPattern += ".";
                formatPattern += new string('#', numberOfSigFigs);
            }
            
            // Separators come from args.Culture, not the culture used for parsing.
            return doubleValue.ToString(formatPattern, args.Culture);
        }
    }
}

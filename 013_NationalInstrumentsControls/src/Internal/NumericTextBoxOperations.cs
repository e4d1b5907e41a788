using System;
using System.Globalization;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// The combination of interface methods used in <see cref="NumericTextBox"/>.
    /// </summary>
    /// <typeparam name="TOperations">A struct implementing the member interfaces.</typeparam>
    /// <typeparam name="TData">The value type.</typeparam>
    internal sealed class NumericTextBoxOperations<TData, TOperations> : INumericTextBoxOperations<TData>
        where TOperations : struct, IOpComparison<TData>, IOpFormat<TData>
    {
        private static readonly TOperations _ops = default(TOperations);
        /// <summary>
        /// Checked once per closed type; only types that have infinity get the shorthand rewrite in
        /// ParseFormattedValue.
        /// </summary>
        private static readonly bool _supportsInfinity = _ops is IOpInfinity<TData>;

        /// <summary>
        /// Determines whether a value is defined using <see cref="IOpComparison{T}.IsDefined"/>.
        /// </summary>
        /// <param name="value">The value to check.</param>
        /// <returns>The result of <see cref="IOpComparison{T}.IsDefined"/>.</returns>
        public bool IsDefined(TData value)
        {
            return _ops.IsDefined(value);
        }

        /// <summary>
        /// Converts a value to a string using <see cref="IOpFormat{T}.ToString(TData, System.String, System.IFormatProvider)"/>.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="format">The format string to use.</param>
        /// <param name="formatProvider">The formating provider to use.</param>
        /// <returns></returns>
        public String ToString(TData value, String format, IFormatProvider formatProvider)
        {
            return _ops.ToString(value, format, formatProvider);
        }

        /// <summary>
        /// Converts a string to a value using implemented interfaces.
        /// </summary>
        /// <param name="input">The input string to convert.</param>
        /// <returns></returns>
        public TData ParseFormattedValue(String input)
        {
            TData temp;
            // Rewriting happens only when the plain parse fails, so any input the type already
            // accepts is parsed unchanged.
            if (_supportsInfinity
                && !_ops.TryParse(input, null, null, out temp))
            {
                // Case-insensitive; "Inf" becomes "Infinity", "-inf" becomes "-Infinity", and
                // "+Inf" drops the plus to give "Infinity".
                if (input.OrdinalEndsWith("Inf", true))
                {
                    var toInfinity = input.Substring(0, input.Length - "Inf".Length);
                    if (toInfinity.OrdinalEqual("+", true))
                    {
                        toInfinity = string.Empty;
                    }
                    input = toInfinity + "Infinity";
                }
                else if (input.OrdinalEqual("NaN", true))
                {
                    // Makes the case uniform, so "nan" or "NAN" is read as "NaN".
                    input = "NaN";
                }
            }

            // Parses with the current culture, whereas the TryParse above passed no culture. Input
            // that still does not match throws from Parse.
            return _ops.Parse(input, null, CultureInfo.CurrentCulture);
        }
    }
}

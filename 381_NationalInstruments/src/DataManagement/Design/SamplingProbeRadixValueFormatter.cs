using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataTypes;
using System;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Represents a class that formats numeric values for a sampling probe.
    /// </summary>
    public class SamplingProbeRadixValueFormatter : RadixValueFormatter
    {
        /// <summary>
        /// Initializes a new instance of <see cref="SamplingProbeRadixValueFormatter"/>.
        /// </summary>
        /// <param name="type">
        /// The <see cref="ValriTor"/> data type this instance will format.
        /// </param>
        /// <param name="radixBase">
        /// The <see cref="RadixBase"/> this instance will format.
        /// </param>
        public SamplingProbeRadixValueFormatter(ValriTor type, RadixBase radixBase) : base(radixBase)
        {
            // The signed interpretation is set only for decimal. Octal, binary and hexadecimal
            // keep the base formatter's default.
            if (radixBase == RadixBase.Decimal)
            {
                Signed = type.IsSigned();
            }
        }

        /// <summary>
        /// Formats the numeric type as a string.
        /// </summary>
        /// <typeparam name="TData">
        /// The data type of the value.
        /// </typeparam>
        /// <param name="value">
        /// The numeric value to format.
        /// </param>
        /// <param name="args">
        /// The <see cref="ValuePresenterArgs"/> argument.
        /// </param>
        /// <returns>
        /// Returns the string.
        /// </returns>
        protected override string FormatCore<TData>(TData value, ValuePresenterArgs args)
        {
            string result;

            // Slight chance that somebody is calling Format directly with DigitalSample.
            if (typeof(TData) == typeof(DigitalSample))
            {
                // The base result may carry leading zeros. They are trimmed, and an all-zero
                // value, which becomes empty after trimming, is shown as a single 0.
                result = base.FormatCore(value, args);
                result = result.TrimStart('0');

                result = result.Length > 0 ? result : "0";

                // A prefix letter marks the radix. Decimal gets no prefix.
                switch (RadixBase)
                {
                    case RadixBase.Decimal:
                        break;
                    case RadixBase.Octal:
                        result = 'o' + result;
                        break;
                    case RadixBase.Binary:
                        result = 'b' + result;
                        break;
                    case RadixBase.Hexadecimal:
                        result = 'x' + result;
                        break;
                }
            }
            else
            {
                result = base.FormatCore(value, args);
            }

            // Z and ? are replaced for both digital samples and other values, so undefined digits
            // always read as X.
            result = result.Replace('Z', 'X');

            // If it's a fixed point type we get lots of '?'.
            result = result.Replace('?', 'X');

            return result;
        }
    }
}

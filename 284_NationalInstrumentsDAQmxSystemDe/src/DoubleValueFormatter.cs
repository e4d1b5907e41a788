using System;
using System.Globalization;
using System.Windows;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.DAQmx.SystemDesigner.Controls.TableCommon
{
    /// <summary>
    /// Formats and parses the double values of a table cell in their units: rounded to a number of digits, and in
    /// <see cref="DoubleFormattingMode.CompactNumerals"/> with the metric prefix that keeps them short ("4.2000 mV").
    /// </summary>
    public sealed class DoubleValueFormatter : NumericValueFormatter
    {
        private DoubleFormattingMode mode;
        private int digits;
        private bool showTrailingZeros;

        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleValueFormatter"/> class.
        /// </summary>
        /// <param name="mode">How the digits are counted.</param>
        /// <param name="digits">The number of significant digits, or of digits after the point.</param>
        /// <param name="showTrailingZeros">Whether significant digits keep their trailing zeros.</param>
        /// <param name="unit">The units of the formatted values.</param>
        public DoubleValueFormatter(DoubleFormattingMode mode, int digits, bool showTrailingZeros, IUnits unit)
            : base((mode == DoubleFormattingMode.DigitsOfPrecision ? "F" : "G") + digits, unit)
        {
            this.mode = mode;
            this.digits = digits;
            this.showTrailingZeros = showTrailingZeros;
        }

        private DoubleValueFormatter(DoubleValueFormatter clone)
            : base(clone)
        {
            this.mode = clone.mode;
            this.digits = clone.digits;
            this.showTrailingZeros = clone.showTrailingZeros;
        }

        /// <inheritdoc />
        public override string FormatValueWithUnit<TValue>(TValue value, ValuePresenterArgs args)
        {
            // Formatting first: it selects the prefix that the units then show.
            var text = this.FormatCore(value, args);
            var units = this.Units.FormattedUnits;
            return text.Length == 0 || string.IsNullOrEmpty(units) ? text : text + " " + units;
        }

        /// <inheritdoc />
        public override double UpdateUnit(double value)
        {
            var metricUnits = this.Units as MetricUnits;
            if (this.mode == DoubleFormattingMode.CompactNumerals && metricUnits != null)
            {
                metricUnits.SelectPrefixFor(RoundToSignificantDigits(value, this.digits));
            }

            return value * this.Units.ValueMultiplier;
        }

        /// <summary>
        /// Reads a value typed with or without its unit and a prefix of the entry prefixes ("2.5 mV", "2.5m", "0.0025").
        /// </summary>
        /// <returns>False if the text is no number, or holds letters that are neither its unit nor a prefix.</returns>
        public override bool TryParse<TData>(string value, ValuePresenterArgs args, out TData parsedValue)
        {
            parsedValue = default(TData);
            if (value == null)
            {
                return false;
            }

            var thousands = 0;
            try
            {
                if (!this.RemoveUnitFromInput(ref value, args.Culture))
                {
                    value = value.TrimEnd();
                    foreach (var prefix in this.Units.SupportedEntryPrefixes)
                    {
                        var symbol = MetricUnits.GetPrefixSymbol(prefix);
                        if (symbol.Length > 0 && value.EndsWith(symbol, StringComparison.Ordinal))
                        {
                            value = value.Substring(0, value.Length - symbol.Length);
                            thousands = prefix - MetricPrefix.Unit;
                            break;
                        }
                    }
                }
            }
            catch (FormatException)
            {
                return false;
            }

            if (!base.TryParse(value.Trim(), args, out parsedValue))
            {
                return false;
            }

            if (thousands != 0)
            {
                var number = Convert.ToDouble(parsedValue, CultureInfo.InvariantCulture);
                number = thousands > 0 ? number * Math.Pow(1000, thousands) : number / Math.Pow(1000, -thousands);
                parsedValue = (TData)Convert.ChangeType(number, typeof(TData), CultureInfo.InvariantCulture);
            }

            return true;
        }

        /// <inheritdoc />
        public override void DeepCopy(INumericValueFormatter other)
        {
            var formatter = (DoubleValueFormatter)other;
            this.mode = formatter.mode;
            this.digits = formatter.digits;
            this.showTrailingZeros = formatter.showTrailingZeros;
            this.GeneralFormatter = formatter.GeneralFormatter;
            this.Units = formatter.Units.Duplicate();
        }

        /// <inheritdoc />
        protected override INumericValueFormatter ExplicitDuplicate()
        {
            return new DoubleValueFormatter(this);
        }

        /// <inheritdoc />
        protected override Freezable CreateInstanceCore()
        {
            return new DoubleValueFormatter(this);
        }

        /// <inheritdoc />
        protected override string FormatCore<TData>(TData value, ValuePresenterArgs args)
        {
            if (value == null)
            {
                return string.Empty;
            }

            var scaled = this.UpdateUnit(Convert.ToDouble(value, CultureInfo.InvariantCulture));
            if ((this.mode == DoubleFormattingMode.SignificantDigits || this.mode == DoubleFormattingMode.CompactNumerals)
                && !double.IsNaN(scaled) && !double.IsInfinity(scaled))
            {
                var rounded = RoundToSignificantDigits(scaled, this.digits);
                var decimals = this.digits - 1 - (rounded == 0 ? 0 : (int)Math.Floor(Math.Log10(Math.Abs(rounded))));
                if (decimals < 0 || decimals > 15)
                {
                    return rounded.ToString("G" + this.digits, args.Culture);
                }

                return rounded.ToString(this.showTrailingZeros || decimals == 0 ? "F" + decimals : "0." + new string('#', decimals), args.Culture);
            }

            return this.GeneralFormatter.Format(scaled, args);
        }

        private static double RoundToSignificantDigits(double value, int digits)
        {
            if (value == 0 || double.IsNaN(value) || double.IsInfinity(value))
            {
                return value;
            }

            var scale = Math.Pow(10, Math.Floor(Math.Log10(Math.Abs(value))) + 1 - digits);
            return Math.Round(value / scale, MidpointRounding.AwayFromZero) * scale;
        }
    }
}

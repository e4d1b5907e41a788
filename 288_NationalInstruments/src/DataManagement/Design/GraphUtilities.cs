using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Resources;
using NationalInstruments.Design;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Converter that calculates the minimum range cursor value to display.
    /// </summary>
    [StableApi]
    public class MinimumAxisRangeConverter : IValueConverter
    {
        private readonly IGraphPanelTimingMetadata _timingMetadata;

        /// <summary>
        /// Initializes a new instance of the <see cref="NationalInstruments.DataManagement.Design.MinimumAxisRangeConverter"/> class.
        /// </summary>
        /// <param name="timingMetadata">The timing metadata used to determine relative display time axis.</param>
        public MinimumAxisRangeConverter(IGraphPanelTimingMetadata timingMetadata)
        {
            _timingMetadata = timingMetadata;
        }

        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Range<double> range)
            {
                // The range is formatted against itself, so the minimum is shown with the
                // precision and units that suit the whole visible range.
                return value is Range<double> ? TimeDomainAxisFormatter.FormatXAxisValueString(range.Minimum, _timingMetadata, range, CultureInfo.CurrentCulture) : (object)string.Empty;
            }
            return string.Empty;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Converter that calculates the maximum range cursor value to display.
    /// </summary>
    [StableApi]
    public class MaximumAxisRangeConverter : IValueConverter
    {
        private readonly IGraphPanelTimingMetadata _timingMetadata;

        /// <summary>
        /// Initializes a new instance of the <see cref="NationalInstruments.DataManagement.Design.MaximumAxisRangeConverter"/> class.
        /// </summary>
        /// <param name="timingMetadata">The timing metadata used to determine relative display time axis.</param>
        public MaximumAxisRangeConverter(IGraphPanelTimingMetadata timingMetadata)
        {
            _timingMetadata = timingMetadata;
        }

        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Range<double> range)
            {
                // Same as the minimum converter, but formats the upper bound of the range.
                return value is Range<double> ? TimeDomainAxisFormatter.FormatXAxisValueString(range.Maximum, _timingMetadata, range, CultureInfo.CurrentCulture) : (object)string.Empty;
            }
            return string.Empty;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// A value converter which accepts an enumerable of plot values and returns the x-value of the first plot. We limit the number of decimal placed as well.
    /// </summary>
    internal sealed class MultiPlotCursorXValueConverter : IValueConverter
    {
        private readonly IGraphPanelTimingMetadata _timingMetadata;

        public MultiPlotCursorXValueConverter(IGraphPanelTimingMetadata timingMetadata)
        {
            _timingMetadata = timingMetadata;
        }

        /// <summary>
        /// Converts plot values to the x-value of the first plot.
        /// </summary>
        /// <param name="value">The IEnumerable&lt;PlotValue&gt; values.</param>
        /// <param name="targetType">The target type is not used.</param>
        /// <param name="parameter">The parameter is not used.</param>
        /// <param name="culture">The culture is not used.</param>
        /// <returns>Return an empty string if the input is invalid, otherwise returns the x-value of the first plot. We limit the number of decimals digital places.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var plotValues = value as IEnumerable<PlotValue>;
            // Only the first plot is read, and its value must hold exactly two entries; the first
            // entry is taken as the x value.
            if (plotValues == null || !plotValues.Any() || plotValues.ElementAt(0).Value.Count != 2)
            {
                return string.Empty;
            }

            // the value we want is squirreled away in the plot values
            double? dataValue = plotValues.ElementAt(0).Value[0] as double?;
            // The x range comes from the first horizontal double axis among the plot's scales;
            // with no such axis the result is an empty string.
            var xRange = plotValues.ElementAt(0).PlotObserver.Scales
                .Select(s => s.Value)
                .OfType<Axis<double>>()
                .FirstOrDefault(a => a.Orientation == System.Windows.Controls.Orientation.Horizontal)?.Range;

            return (dataValue != null && xRange.HasValue)
                ? TimeDomainAxisFormatter.FormatXAxisValueString((double)dataValue, _timingMetadata, xRange.Value, CultureInfo.CurrentCulture)
                : string.Empty;
        }

        /// <summary>
        /// Converts a value to a value of a plot. Not supported.
        /// </summary>
        /// <param name="value">The new value for the plot</param>
        /// <param name="targetType">The target type is not used.</param>
        /// <param name="parameter">The parameter is not used.</param>
        /// <param name="culture">The culture is not used.</param>
        /// <returns>Not supported.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// A Value Converter which converts a double to a string dynamically.
    /// The format rules are:
    /// a) When data is a 0 value, return 0.0000
    /// b) When the absolute value is larger than or equal to 999999.5, return a scientific string.
    /// c) When the absolute value is smaller than or equal to 0.0009995, return a scientific string.
    /// d) If the data has more than two integer digits, keep six digits in total. eg . 123.45678 --->123.457
    /// e) If the data has one or two integer digits, keep four decimals. eg . 23.55562 --->23.5556
    /// f) If the data has no integer digits, keep four decimals, plus one leading zero when the first decimal is zero. eg . 0.0666666 --->0.06667
    /// </summary>
    internal sealed class AdaptivePrecisionDoubleConverter : IValueConverter
    {
        private static readonly string ScientificFormat = "0.00E+00";
        private const double ScientificSmall = .0009995;
        private const double ScientificLarge = 999999.5;
        private const int MaxDigits = 6;
        private const int MinFractionalDigits = 4;
        private const int MaxExtraZeros = 1;
        private static readonly string FullFormat = "G9";
        /// <summary>
        /// This flag persists between calls: a bool parameter sets it, and later calls without a
        /// bool keep the last setting.
        /// </summary>
        private bool _fullFormat;
        private readonly string _units = string.Empty;

        #region Converter Interface

        public AdaptivePrecisionDoubleConverter()
        {
        }

        public AdaptivePrecisionDoubleConverter(string units)
        {
            _units = units;
        }

        /// <summary>
        /// Convert from an double number to an adaptative string with dynamic decorator. 
        /// </summary>
        /// <param name="value">The input double number</param>
        /// <param name="targetType">N/A</param>
        /// <param name="parameter">If true, formats with full precision instead of applying the format rules</param>
        /// <param name="culture">N/A</param>
        /// <returns>Transformed string</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool neg = false;
            string returnString;

            if (value is double)
            {
                if (PlatformSupport.IsNaN((double)value))
                {
                    returnString = LocalizedStrings.NoValueFloatingPoint;
                }
                else
                {
                    if (parameter is bool)
                    {
                        // A false parameter is needed to switch back from full precision, which is
                        // why the value formatter always passes false.
                        _fullFormat = (bool)parameter;
                    }

                    returnString = _fullFormat
                        ? ((double)value).ToString(FullFormat, CultureInfo.CurrentCulture)
                        : FormatNumberDigits((double)value);

                    // Negative values get a trailing space after the units, so negative infinity
                    // does not push the units out of view.
                    neg = ((double)value) < 0.0;
                }
            }
            else
            {
                returnString = LocalizedStrings.NoValueFloatingPoint;
            }

            if (!string.IsNullOrEmpty(_units))
            {
                returnString = returnString + " " + _units;
            }

            if (neg)
            {
                // to ensure negative infinity does not hide units, automatically add padding for display width when negative infinity is displayed.
                returnString += " ";
            }

            return returnString;
        }

        /// <summary>
        /// Normalize the number to correct digit and return string which doesn't have units.
        /// </summary>
        /// <param name="number">The input number</param>
        /// <returns>return normalized string</returns>
        private string FormatNumberDigits(double number)
        {
            // to save perf, when number == Zero use format without any calculation
            if (BitConverter.DoubleToInt64Bits(number) == 0)
            {
                // return format: 0.0000
                return number.ToString("0." + new string('0', MinFractionalDigits), CultureInfo.CurrentCulture);
            }

            // cache the value of Abs to avoid calculate multiple times
            double absDouble = Math.Abs(number);

            // when number out of range, return the value as a scientific value.
            if ((absDouble >= ScientificLarge) || (absDouble <= ScientificSmall))
            {
                return number.ToString(ScientificFormat, CultureInfo.CurrentCulture);
            }

            // formate the value to 6 digits string
            string numString = absDouble.ToString("#." + new string('0', MaxDigits), CultureInfo.CurrentCulture);

            // split the value with fractional 
            string[] strArr = numString.Split('.', ',');

            int strLeftLength = strArr[0].Length;

            // if more than two digit, format with fractional and shorten
            if (strLeftLength > 2)
            {
                // The total is kept at six digits, for example 123.45678 has three integer digits
                // and so gets three decimals, giving 123.457.
                return number.ToString("0." + new string('0', MaxDigits - strLeftLength), CultureInfo.CurrentCulture);
            }

            // if one or two digits, format with fractional
            if (strLeftLength > 0)
            {
                return number.ToString("0." + new string('0', MinFractionalDigits), CultureInfo.CurrentCulture);
            }

            // If data has no integer digits, check following value
            int idxNum = strArr[1].IndexOfAny("123456789".ToCharArray());

            // limit the number of leading zeros
            int significantZeroCount = idxNum > MaxExtraZeros
                ? MaxExtraZeros
                : idxNum;

            // zeros + format with four fractionals
            return number.ToString(
                "0." + new string('0', significantZeroCount) + new string('0', MinFractionalDigits),
                CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Converting back is not supported.
        /// </summary>
        /// <param name="value">The input double number</param>
        /// <param name="targetType">N/A</param>
        /// <param name="parameter">N/A</param>
        /// <param name="culture">N/A</param>
        /// <returns>Not supported.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }

    /// <summary>
    /// Formats floating point values in 6 significant digits unless they are very close to zero or very large.
    /// </summary>
    internal sealed class AdaptivePrecisionDoubleValueFormatter : ValueFormatter, IMeasurementValueFormatter
    {
        private readonly string _unitAnnotation;
        private readonly AdaptivePrecisionDoubleConverter _valueConverter;

        public AdaptivePrecisionDoubleValueFormatter(string unitAnnotation)
        {
            this._unitAnnotation = unitAnnotation;
            this._valueConverter = new AdaptivePrecisionDoubleConverter(unitAnnotation);
        }

        /// <summary>
        /// False is passed so that values from this formatter always use the adaptive rules rather
        /// than full precision.
        /// </summary>
        public string FormatValueWithUnit<TValue>(TValue value, ValuePresenterArgs args) => this._valueConverter.Convert(value, typeof(string), false, args.Culture) as string;

        public ValueFormatter ConcreteFormatter => this;

        protected override Freezable CreateInstanceCore() => new AdaptivePrecisionDoubleValueFormatter(this._unitAnnotation);

        protected override string FormatCore<TData>(TData value, ValuePresenterArgs args) => this.FormatValueWithUnit(value, args);

        /// <summary>
        /// Parsing is not supported; it returns the default value, and TryParse reports success
        /// with that default.
        /// </summary>
        public override TData Parse<TData>(string value, ValuePresenterArgs args) => default(TData);
        public override bool TryParse<TData>(string value, ValuePresenterArgs args, out TData parsedValue)
        {
            parsedValue = default(TData);
            return true;
        }
    }
}

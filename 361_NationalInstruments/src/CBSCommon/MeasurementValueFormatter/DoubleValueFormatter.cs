using System;
using System.Globalization;
using System.Windows;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    using Resources = NationalInstruments.ConfigurationUI.MeasurementValueFormatter.Resources;
    /// <summary>
    /// Class that formats doubles for measurement purposes
    /// </summary>
    public sealed class DoubleValueFormatter : NumericValueFormatter
    {
        #region FormatterIdentifier
        /// <summary>
        /// An unique idetifier for this formatter
        /// </summary>
        public const string FormatterIdentifier = "{4B751ECC-EA82-47CA-954A-E28A3A7B3C40}";
        #endregion

        #region Private
        /// <summary>
        /// Six significant digits, used by CreateDefault and the parameterless constructor.
        /// </summary>
        private const int DefaultDigits = 6;
        private readonly int _digits;
        private readonly DoubleFormattingMode _formatMode;
        private readonly bool _showTrailingZeros;
        /// <summary>
        /// Not readonly because FormatValueWithUnit turns it on for one call and then restores it.
        /// </summary>
        private bool _showUnits;
        #endregion Private

        #region Constructor

        /// <summary>
        /// Creates a default DoubleValueFormatter
        /// </summary>        
        /// <param name="unit">The units</param>        
        /// <returns>A default DoubleValueFormatter</returns>
        public static DoubleValueFormatter CreateDefault(IUnits unit)
        {
            // Units are hidden unless FormatValueWithUnit is used.
            return CreateDefault(unit, false);
        }

        /// <summary>
        /// Creates a default DoubleValueFormatter
        /// </summary>        
        /// <param name="unit">The units</param>        
        /// <param name="showUnits">Indicates whether to show units of measurement</param>
        /// <returns>A default DoubleValueFormatter</returns>
        public static DoubleValueFormatter CreateDefault(IUnits unit, bool showUnits)
        {
            // Significant-digits mode with six digits and trailing zeros kept, so 1.5 shows as
            // "1.50000".
            return new DoubleValueFormatter(DoubleFormattingMode.SignificantDigits, DefaultDigits, true, unit, showUnits);
        }

        /// <summary>
        /// Creates a default instance of the DoubleValueFormatter class
        /// </summary>
        public DoubleValueFormatter() 
            : this(DoubleFormattingMode.SignificantDigits, DefaultDigits, true, new MetricUnits(Unit.None))
        {
        }

        /// <summary>
        /// Creates an instance of the DoubleValueFormatter class.
        /// </summary>
        /// <param name="mode">The formatting mode.</param>
        /// <param name="digits">The number of digits signficiant.</param>
        /// <param name="showTrailingZeros">Indicates whether to show trailing zeros.</param>
        /// <param name="unit">The units</param>
        /// <param name="showUnits">Indicates whether to show units of measurement</param>
        public DoubleValueFormatter(DoubleFormattingMode mode, int digits, bool showTrailingZeros, IUnits unit, bool showUnits = false)
            : base(GetGeneralFormatString(digits), unit)
        {           
            // The base formatter gets "N" plus digits, e.g. digits 3 gives "N3". It formats
            // DigitsOfPrecision and None output and does all parsing.
            _showTrailingZeros = showTrailingZeros;
            _formatMode = mode;
            _digits = digits;
            _showUnits = showUnits;            
        }
        #endregion

        #region Common Method

        /// <summary>
        /// Scales the incoming value based on its units.
        /// </summary>
        /// <param name="value">The value</param>        
        /// <returns>The scaled value</returns>
        public override double UpdateUnit(double value)
        {
            // NaN skips scaling and goes back to FormatCore, which shows the null-value string for
            // it.
            if (double.IsNaN(value))  // NaN is a special case, do nothing
            {
                return double.NaN;
            }
            // Custom unscaled units pass through unchanged. This check must stay before the cast
            // below: in SignificantDigits mode, any IUnits that is not MetricUnits throws
            // InvalidCastException there.
            if (Units is UnscaledCustomUnits)
            {
                return value;
            }

            double returnValue;
            if (_formatMode == DoubleFormattingMode.SignificantDigits)
            {
                // This can change the prefix stored on Units, so FormattedUnits must be read after
                // this call.
                returnValue = ((MetricUnits) Units).ScaleValueAndForceMetricPrefix(value, _digits);
            }
            else if (_formatMode == DoubleFormattingMode.DigitsOfPrecision)
            {
                // The multiplier comes from the prefix already on the unit, e.g. milli gives 1000,
                // so 0.005 becomes 5.
                returnValue = value * Units.ValueMultiplier;
            }
            else
            {
                // The assert only reports the mode; execution continues and the value is returned
                // unscaled.
                Log.Assert(1311638767, _formatMode == DoubleFormattingMode.None, "Unsupported formatting mode: " + _formatMode);                    
                returnValue = value;
            }
            return returnValue;
        }

        /// <summary>
        /// String representation of the DoubleFormatter.
        /// </summary>        
        /// <returns>String representation of the formatter</returns>
        public override string ToString()
        {
            return "MDVF:" + _formatMode; 
        }

        /// <summary>
        /// Formats the value.
        /// </summary>
        /// <param name="value">The value to be formatted.</param>
        /// <param name="args">Additional arguments used to express settings like culture and format. </param>
        /// <returns>The formatted string.</returns>
        public override string FormatValueWithUnit<TValue>(TValue value, ValuePresenterArgs args)
        {
            // Save, force units on, format, then restore. The flag is instance state, so the
            // restore must follow FormatCore.
            bool showUnits = _showUnits;
            _showUnits = true;
            try
            {
                return FormatCore(value, args);
            }
            finally
            {
                _showUnits = showUnits;
            }
        }

        /// <summary>
        /// Parses a value against its input format
        /// </summary>
        /// <param name="value">The value to be parsed</param>        
        /// <param name="args">
        /// Additional arguments used to express settings like
        /// culture and format field.
        /// </param>
        /// <typeparam name="TData">Type of the data to be parsed</typeparam>
        /// <returns>The value in the actual type and format</returns>
        /// <exception cref="FormatException">
        /// Value cannot be parsed by formatter
        /// </exception>
        public override TData Parse<TData>(string value, ValuePresenterArgs args)
        {
            // Only double or DynamicNumber is expected; the assert reports other types and parsing
            // still continues.
            Log.Assert(27686789, typeof(TData) == typeof(double) || typeof(TData) == typeof(NationalInstruments.FuseControls.DynamicNumber), "DoubleValueFormatter can only parse doubles, you tried to parse a " + typeof(TData));                           
            // The unit suffix is removed before the number is parsed. Text after the unit throws
            // FormatException.
            RemoveUnitFromInput(ref value, args.Culture);
            return base.Parse<TData>(value, args);            
        }

        /// <summary>
        /// Attempts to parses a value against its input format
        /// </summary>
        /// <param name="value">The value to be parsed</param>        
        /// <param name="args">
        /// Additional arguments used to express settings like
        /// culture and format field.
        /// </param>
        /// <typeparam name="TData">Type of the data to be parsed</typeparam>
        /// <param name="parsedValue">The value in the actual type and format. Default value if parsing was unsuccessful.</param>
        /// <returns>A boolean indicating whether the value was parsed successfully.</returns>
        public override bool TryParse<TData>(string value, ValuePresenterArgs args, out TData parsedValue)
        {
            // RemoveUnitFromInput throws FormatException when text follows the unit; that is
            // reported as a failed parse before base TryParse runs.
            try
            {
                RemoveUnitFromInput(ref value, args.Culture);
            }
            catch (FormatException)
            {
                parsedValue = default(TData);
                return false;
            }
            return base.TryParse(value, args, out parsedValue);
        }
        #endregion

        #region Protected Method

        /// <summary>
        /// The core formatting method that will be called by other methods in formatter
        /// that would need to format a value.
        /// </summary>
        /// <param name="value">The value to be formatted</param>
        /// <param name="args">
        /// Additional arguments used to express settings like
        /// culture and format field.
        /// </param>
        /// <typeparam name="TData">The specific type of the value</typeparam>
        /// <returns>A formatted string</returns>        
        protected override string FormatCore<TData>(TData value, ValuePresenterArgs args)
        {
            // Null gives an empty string, not the null-value text used for unconvertible input.
            if (value == null)
            {
                return string.Empty;
            }

            double val;
            try
            {
                // Conversion uses the invariant culture. A non-numeric string or an out-of-range
                // value gives the null-value string.
                val = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            catch (Exception ex) when ((ex is FormatException || ex is OverflowException) && ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                return Resources.Strings.DoubleNullValueStringForCursorsAndMeasurements;
            }

            // Scaling must run before formattedUnits is built, because it may change the metric
            // prefix on Units.
            double scaledValue = UpdateUnit(val);
            string formattedUnits = (_showUnits && !string.IsNullOrEmpty(Units.FormattedUnits) ? " " + Units.FormattedUnits : string.Empty);
            // Infinity takes the general formatter even in SignificantDigits mode. FormatString
            // would otherwise take Log10 of an infinite value.
            if (double.IsInfinity(scaledValue) || _formatMode == DoubleFormattingMode.DigitsOfPrecision || _formatMode == DoubleFormattingMode.None)
            {
                if (double.IsNaN(scaledValue))
                {
                    // In these modes NaN keeps the unit suffix; the significant-digits branch
                    // below drops it.
                    return Resources.Strings.NullValueStringForCursorsAndMeasurements + formattedUnits;
                }
                return GeneralFormatter.Format(scaledValue, args) + formattedUnits;
            }
            if (_formatMode == DoubleFormattingMode.SignificantDigits)
            {
                if (double.IsNaN(scaledValue))
                {
                    return Resources.Strings.DoubleNullValueStringForCursorsAndMeasurements;
                }
                return FormatString(scaledValue, args) + formattedUnits;
            }
            // Any other mode yields the null-value string.
            return Resources.Strings.DoubleNullValueStringForCursorsAndMeasurements;           
        }

        /// <summary>
        /// Creates a new default instance of this formatter.
        /// </summary>
        /// <returns>The new instance</returns>
        protected override Freezable CreateInstanceCore()
        {
            return CreateDefault(new MetricUnits(Unit.None));
        }
        #endregion Protected Method
        #region Private

        private static string GetGeneralFormatString(int digits)
        {
            // For example, 6 gives "N6": six decimal places with group separators.
            return "N" + digits;
        }

        /// <summary>
        /// Chooses between a rounded fixed form and a G form, and returns whichever is shorter.
        /// With 6 digits, 123.456 gives 3 integer digits and format "#,##0.000". 1234567 gives 7
        /// integer digits, so G4 gives "1.235E+6", which beats "1,234,567".
        /// </summary>
        private string FormatString(double scaledValue, ValuePresenterArgs args)
        {
            int upperDigits = 0;
            // Zero is skipped because Log10(0) is negative infinity.
            if (scaledValue != 0)
            {
                // The int cast truncates toward zero, so values below 1 give 1 or less. Math.Max
                // below raises them to 1, e.g. 0.05 gives -1 + 1 = 0, which becomes 1.
                upperDigits = (int)(Math.Log10(Math.Abs(scaledValue))) + 1;
            }
            upperDigits = Math.Max(upperDigits, 1);

            int lowerDigits = _digits - upperDigits;

            string format = "#,##0";
            string sciForm = null;
            if (lowerDigits > 0)
            {
                format += ".";
                // '0' keeps trailing zeros; '#' drops them.
                format += new string(_showTrailingZeros ? '0' : '#', lowerDigits);
            }
            else
            {
                // Two places are reserved for the exponent sign and separator, plus one per extra
                // exponent digit. For example, upperDigits 7 reserves 2, so 6 digits gives G4.
                int signExponentSeperator = 2;
                int exponentSize = (int)Math.Log10(upperDigits);
                int placesUsed = signExponentSeperator + exponentSize;
                string sciFormat = "G" + (_digits - placesUsed);
                sciForm = scaledValue.ToString(sciFormat, args.Culture);
                // Only positive exponents with a leading zero are shortened, e.g. "E+06" becomes
                // "E+6".
                sciForm = sciForm.Replace("E+0", "E+");
            }
            
            string roundForm = scaledValue.ToString(format, args.Culture);

            // On equal length the rounded form wins.
            if (sciForm == null || (sciForm.Length >= roundForm.Length))
            {
                return roundForm;
            }
            return sciForm;
        }
        #endregion Private
    }
}

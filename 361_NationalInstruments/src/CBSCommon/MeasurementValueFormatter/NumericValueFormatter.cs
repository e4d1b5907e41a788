using System;
using System.Globalization;
using NationalInstruments;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    using Resources = NationalInstruments.ConfigurationUI.MeasurementValueFormatter.Resources;
    /// <summary>
    /// An abstract class to derive from if you wish to create your own measurement value formatter
    /// </summary>
    public abstract class NumericValueFormatter : ValueFormatter, INumericValueFormatter
    {
        #region Fields and Autoproperties
        /// <summary>
        /// Does the number text formatting and parsing; subclasses add scaling and unit handling
        /// around it.
        /// </summary>
        private GeneralValueFormatter _generalFormatter;
        #endregion
        #region Constructors
        /// <summary>
        /// Creates an instance of the instance of NumericValueFormatter class.
        /// </summary>
        /// <param name="formatString">The base format string used by the formatter (eg "F3").</param>
        /// <param name="unit">The units.</param>
        protected NumericValueFormatter(string formatString, IUnits unit)
        {
            // The reference is stored as given. MetricUnits scaling changes prefix state on this
            // shared object.
            Units = unit;
            _generalFormatter = new GeneralValueFormatter { Format = formatString };
            // Frozen so its format string cannot be changed after construction.
            _generalFormatter.Freeze();            
        }
        #endregion        
        #region Public Properties

        /// <summary>
        /// Gets the concrete implementation of ValueFormatter. It just points to itself.
        /// </summary>
        public ValueFormatter ConcreteFormatter
        {
            get { return this; }
        }

        /// <summary>
        /// Gets or sets the units for this scaled value formatter.
        /// </summary>
        public IUnits Units
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the General Formatter.
        /// </summary>
        protected GeneralValueFormatter GeneralFormatter
        {
            get { return _generalFormatter; }
            set
            {
                _generalFormatter = value;
                // Any assigned formatter is frozen too. Assigning null throws
                // NullReferenceException here.
                if (!_generalFormatter.IsFrozen)
                {
                    _generalFormatter.Freeze();
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Formats the value.
        /// </summary>
        /// <param name="value">The value to be formatted.</param>
        /// <param name="args">Additional arguments used to express settings like culture and format. </param>
        /// <returns>The formatted string.</returns>
        public abstract string FormatValueWithUnit<TValue>(TValue value, ValuePresenterArgs args);

        /// <summary>
        /// Scales the incoming value based on its units.
        /// </summary>
        /// <param name="value">The value</param>        
        /// <returns>The scaled value</returns>
        public abstract double UpdateUnit(double value);       

        #endregion Public Methods

        #region Overrides
        /// <summary>
        /// Parses a value against its input format.
        /// </summary>
        /// <param name="value">The value to be parsed.</param>        
        /// <param name="args">
        /// Additional arguments used to express settings like culture and format field.
        /// </param>
        /// <typeparam name="TData">Type of the data to be parsed.</typeparam>
        /// <returns>The value in the actual type and format.</returns>
        /// <exception cref="FormatException">Value cannot be parsed by formatter.</exception>
        public override TData Parse<TData>(string value, ValuePresenterArgs args)
        {
            // No unit stripping here; subclasses call RemoveUnitFromInput first.
            return GeneralFormatter.Parse<TData>(value, args);
        }

        /// <summary>
        /// Attempts to parses a value against its input format.
        /// </summary>
        /// <param name="value">The value to be parsed.</param>        
        /// <param name="args">Additional arguments used to express settings like
        /// culture and format field.</param>
        /// <typeparam name="TData">Type of the data to be parsed.</typeparam>
        /// <param name="parsedValue">The value in the actual type and format. Default value if parsing was unsuccessful.</param>
        /// <returns>A boolean indicating whether the value was parsed successfully.</returns>
        public override bool TryParse<TData>(string value, ValuePresenterArgs args, out TData parsedValue)
        {
            return GeneralFormatter.TryParse(value, args, out parsedValue);
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Removes the unit identifier (e.g. "Hz," "%", etc.) from the input.
        /// </summary>
        /// <param name="input">The input value.</param>        
        /// <param name="culture">The current culture.</param>
        protected void RemoveUnitFromInput(ref string input, CultureInfo culture)
        {
            // -1 means no unit found, so the input is left as it is.
            int indexOfUnit = -1;
            int length = 0;

            // Input and unit strings get the same replacements so they compare alike. None of the
            // three may be null, because Replace is called on each.
            input = ReplaceSymbols(input);
            string strippedBaseUnits = ReplaceSymbols(Units.BaseUnits);
            string strippedUnitsLabel = ReplaceSymbols(Units.UnitsLabel);

            // The label is tried first. Matching the abbreviation "V" alone in "5 Volts" would
            // leave "olts" and throw.
            if (!string.IsNullOrEmpty(strippedUnitsLabel))
            {
                // Culture-aware and case-insensitive, matching the last occurrence.
                indexOfUnit = culture.CompareInfo.LastIndexOf(input, strippedUnitsLabel, CompareOptions.IgnoreCase);
                length = strippedUnitsLabel.Length;
            }
            // When BaseUnits equals the Kelvin string, only the label is matched and the
            // abbreviation is never searched.
            if (!Units.BaseUnits.Equals(Resources.Strings.Kelvin) && indexOfUnit < 0 && !string.IsNullOrEmpty(strippedBaseUnits)) // Kelvin is a special case; it is indifferent to case.
            {
                indexOfUnit = culture.CompareInfo.LastIndexOf(input, strippedBaseUnits, CompareOptions.IgnoreCase);
                length = strippedBaseUnits.Length;
            }
            if (indexOfUnit >= 0)
            {
                // Text before the unit is left for the number parser; anything but whitespace
                // after it throws FormatException.
                input = input.Remove(indexOfUnit, length);
                string parentString = input.Substring(indexOfUnit);
                
                // If the remainder of the string is not whitespace, we have a problem with how this string is being parsed.                 
                if (string.IsNullOrEmpty(parentString) || string.IsNullOrWhiteSpace(parentString))
                {
                    return;
                }
                throw new FormatException(Resources.Strings.InputStringBadFormat);
            }                        
        }
        

        /// <summary>
        /// Replaces symbols in the string that may cause problems in parsing.  For example
        /// "degrees C" needs to have the degrees symbol replaced, since
        /// degrees is not number.
        /// </summary>
        /// <param name="input">The input string.</param>
        /// <returns>The replaced string.</returns>
        private static string ReplaceSymbols(string input)
        {
            // The degree sign is removed, squares become the power-two string and dots become
            // dashes, in that order.
            return input.Replace(Resources.Strings.Degrees, string.Empty).Replace(Resources.Strings.Square, 
                                                                                  Resources.Strings.PowerTwo).Replace(Resources.Strings.Dot, 
                                                                                                                      Resources.Strings.Dash);
        }
        #endregion
    }
}

using System;
using System.Globalization;
using System.Windows;

using NationalInstruments.DataManagement.Design;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.CBSCommon.MeasurementValueFormatter.Resources;

namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    /// <summary>
    /// Class for a generic, scalable, numeric formatter.
    /// </summary>
    public abstract class NumericValueFormatter : ValueFormatter, INumericValueFormatter
    {
        /// <summary>
        /// Always frozen, so it is never modified after assignment.
        /// </summary>
        private GeneralValueFormatter _generalFormatter;

        /// <summary>
        /// Format the value with units string.
        /// </summary>
        /// <typeparam name="TValue">Type of value formatting</typeparam>
        /// <param name="value">Value to format</param>
        /// <param name="args">Value Formatter Arguments</param>
        /// <returns>Formatted value with unit </returns>
        public abstract string FormatValueWithUnit<TValue>(TValue value, ValuePresenterArgs args);

        /// <summary>
        /// Updates unit by itself to match the unit suffix.
        /// </summary>
        /// <param name="value">The number whose unit will be updated.</param>
        /// <returns>Number value to format.</returns>
        public abstract double UpdateUnit(double value);

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericValueFormatter"/> class.
        /// </summary>
        /// <param name="formatString">
        /// The format string.
        /// </param>
        /// <param name="unit">
        /// The unit.
        /// </param>
        protected NumericValueFormatter(string formatString, IUnits unit)
        {
            Units = unit;
            _generalFormatter = new GeneralValueFormatter { Format = formatString };
            // Frozen right away; the GeneralFormatter setter applies the same rule to
            // replacements.
            _generalFormatter.Freeze();
        }

        /// <summary>
        /// Gets the <see cref="NumericValueFormatter"/>
        /// </summary>
        public ValueFormatter ConcreteFormatter { get { return this; } }

        /// <summary>
        /// Gets or sets the Units associated with the number.
        /// </summary>
        public IUnits Units { get; set; }

        /// <summary>
        /// Gets or sets the general formatter for this formatter.
        /// </summary>
        protected GeneralValueFormatter GeneralFormatter
        {
            get { return _generalFormatter; }
            set
            {
                _generalFormatter = value;

                // A frozen Freezable cannot be changed, so any assigned formatter is also frozen
                // if it isn't already.
                if (!_generalFormatter.IsFrozen)
                    _generalFormatter.Freeze();
            }
        }

        public override TData Parse<TData>(string value, ValuePresenterArgs args)
        {
            // Parsing is left entirely to the general formatter; units are not handled here.
            return GeneralFormatter.Parse<TData>(value, args);
        }

        public override bool TryParse<TData>(string value, ValuePresenterArgs args, out TData parsedValue)
        {
            return GeneralFormatter.TryParse(value, args, out parsedValue);
        }

        /// <summary>
        /// Removes the unit based on the given units and potentially formats the input.
        /// </summary>
        /// <param name="input">The input to remove the unit from and format.</param>
        /// <param name="culture">The culture the remove method should occur in.</param>
        protected void RemoveUnitFromInput(ref string input, CultureInfo culture)
        {
            var unitIndex = -1;
            var removeLength = 0;

            // the string needs to remove the unit if the characters are any possible character combination regardless of culture
            input = ReplaceSymbols(input);

            // Input and unit strings go through the same replacements, so degree signs, squares
            // and dots compare alike.
            var baseUnit = ReplaceSymbols(Units.BaseUnits);
            var unitsLabel = ReplaceSymbols(Units.UnitsLabel);

            // the unit label might be broken down into two pieces but we only want to check the
            // unit symbol first
            if (!string.IsNullOrEmpty(unitsLabel))
            {
                // Takes the last occurrence, compared case-insensitively under the given culture.
                // The label is tried before the symbol.
                unitIndex = culture.CompareInfo.LastIndexOf(input, unitsLabel, CompareOptions.IgnoreCase);
                removeLength = unitsLabel.Length;
            }

            // if the unit symbol isn't found then just check the base unit,
            // but we shouldn't check it if the units are in Kelvin mode because there are two different
            // units that start with "K". Kelvin and °F.
            if (!Units.BaseUnits.Equals(Strings.Kelvin) && unitIndex < 0 && !string.IsNullOrEmpty(baseUnit))
            {
                // removeLength follows whichever string matched, so the right number of characters
                // is cut.
                unitIndex = culture.CompareInfo.LastIndexOf(input, baseUnit, CompareOptions.IgnoreCase);
                removeLength = baseUnit.Length;
            }

            // could not find a unit that matches something in the variable, therefore just return and let the inner
            // general formatter do the rest.
            if (unitIndex < 0)
            {
                // The input is then left with only its symbols replaced.
                return;
            }

            // if a unit label was found then remove it
            input = input.Remove(unitIndex, removeLength);

            // there should be nothing after the unit
            var remainder = input.Substring(unitIndex);
            // Only whitespace may follow the unit. With unit "V", "5 V " is accepted and "5 V x"
            // throws FormatException.
            if (!string.IsNullOrEmpty(remainder) && !string.IsNullOrWhiteSpace(remainder))
            {
                throw new FormatException(Strings.InputStringBadFormat);
            }
        }

        private static string ReplaceSymbols(string input)
        {
            // Degree signs are dropped, squares become power-two and dots become dashes, in that
            // order.
            return input.Replace(Strings.Degrees, string.Empty).Replace(Strings.Square, Strings.PowerTwo).Replace(Strings.Dot, Strings.Dash);
        }
    }
}

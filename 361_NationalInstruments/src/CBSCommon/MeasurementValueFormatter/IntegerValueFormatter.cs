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
    /// Class that formats integers 
    /// </summary>
    public sealed class IntegerValueFormatter : NumericValueFormatter
    {
        #region FormatterIdentifier
        /// <summary>
        /// An unique identifier for this formatter
        /// </summary>        
        public const string FormatterIdentifier = "{9A298A22-2CE2-4703-87A4-EF14CB92CC66}";      
        #endregion

        #region Constructor

        /// <summary>
        /// Creates a default instance of the IntegerValueFormatter class
        /// </summary>
        public IntegerValueFormatter() : this(new IntegerUnits(Unit.None)){}
        
        /// <summary>
        /// Creates an instance of the IntegerValueFormatter class.
        /// </summary>
        /// <param name="baseUnit">The units</param>        
        public IntegerValueFormatter(IUnits baseUnit) : base("F0", baseUnit)
        {
        }
        #endregion
        #region Overrides

        /// <summary>
        /// Formats the value.
        /// </summary>
        /// <param name="value">The value to be formatted.</param>
        /// <param name="args">Additional arguments used to express settings like culture and format. </param>
        /// <returns>The formatted string.</returns>
        public override string FormatValueWithUnit<TValue>(TValue value, ValuePresenterArgs args)
        {
            // FormatCore always appends units, so this only forwards to it.
            return FormatCore(value, args);
        }

        /// <summary>
        /// String representation of the IntegerFormatter.
        /// </summary>        
        /// <returns>String representation of the formatter</returns>
        public override string ToString()
        {
            // Short tag only; it carries no unit information.
            return "MIVF";
        }

        /// <summary>
        /// Scales the incoming value based on its units. For the IntegerFormatter, this always returns the number.
        /// </summary>
        /// <param name="number">The number</param>
        /// <returns>The scaled number</returns>
        public override double UpdateUnit(double number)
        {
            // Integers are never scaled or given a prefix.
            return number;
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
            // The unit suffix is removed before the "F0" parse. Text after the unit throws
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
            // RemoveUnitFromInput can throw FormatException here, before base TryParse runs.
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
        /// The core formatting method that will be called by other methods in the formatter that
        /// would need to format a value.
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
            int val;
            try
            {
                // Convert.ToInt32 returns 0 for null and rounds doubles to the nearest value with
                // ties to even, e.g. 2.5 gives 2 and 3.5 gives 4. Values outside the Int32 range
                // throw OverflowException, which gives the null-value string.
                val = Convert.ToInt32(value, CultureInfo.InvariantCulture);
            }
            catch (Exception ex) when ((ex is FormatException || ex is OverflowException) && ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                return Resources.Strings.NullValueStringForCursorsAndMeasurements;
            }

            // Units are always appended here, with a separating space, whenever FormattedUnits is
            // not empty.
            string formattedUnits = (string.IsNullOrEmpty(Units.FormattedUnits) ? string.Empty : " " + Units.FormattedUnits);

            return GeneralFormatter.Format(val, args) + formattedUnits;
        }

        /// <summary>
        /// Creates a new default instance of this formatter.
        /// </summary>
        /// <returns>The new instance</returns>
        protected override Freezable CreateInstanceCore()
        {
            // The default has Unit.None, so no suffix is added.
            return new IntegerValueFormatter();
        }

        #endregion Protected Method        
    }
}

using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using System.Globalization;
using NationalInstruments.DataManagement.Design;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Controls.TableCommon
{
    /// <summary>
    /// Value formatter that supports engineering unit scaling.
    /// </summary>
    public abstract class NumericValueFormatter : ValueFormatter, INumericValueFormatter
    {
        /// <summary>
        /// Always kept frozen: the constructor and the GeneralFormatter setter freeze it, and the
        /// clone constructor shares this same instance instead of copying it.
        /// </summary>
        private NationalInstruments.Controls.GeneralValueFormatter generalFormatter;

        private IUnits units;

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericValueFormatter"/> class.
        /// </summary>
        /// <param name="formatString">Format string.</param>
        /// <param name="unit">The units of the formatted values.</param>
        protected NumericValueFormatter(string formatString, IUnits unit)
        {
            this.units = unit;

            this.generalFormatter = new NationalInstruments.Controls.GeneralValueFormatter { Format = formatString };
            // Frozen so clones can share this instance, since a frozen WPF Freezable cannot be
            // modified afterwards.
            this.generalFormatter.Freeze();
        }

        /// <summary>
        /// Used to clone the specified NumericValueFormatter.
        /// </summary>
        protected NumericValueFormatter(NumericValueFormatter clone)
        {
            // The units are duplicated so that changing a clone's units or prefix leaves the
            // source unchanged, while the frozen general formatter is shared by reference.
            this.units = clone.units.Duplicate();
            this.generalFormatter = clone.generalFormatter;
        }

        /// <summary>
        /// Gets a reference to this instance.
        /// </summary>
        public ValueFormatter ConcreteFormatter
        {
            get { return this; }
        }

        /// <summary>
        /// The UnitSelection that can be used to represent the unit, and to which the value can be scaled.
        /// </summary>
        /// <value>The units.</value>
        public IUnits Units
        {
            get { return this.units; }
            // Stored by reference with no duplication or null check, and RemoveUnitFromInput reads
            // it directly.
            set { this.units = value; }
        }

        /// <summary>
        /// GeneralFormatter used to parse and format a value w/o any scaling applied.
        /// </summary>
        /// <value>The general formatter.</value>
        protected NationalInstruments.Controls.GeneralValueFormatter GeneralFormatter
        {
            get
            {
                return this.generalFormatter;
            }
            set
            {
                this.generalFormatter = value;
                // Freezes the caller's instance in place if needed, which keeps the stored
                // formatter frozen.
                if (!this.generalFormatter.IsFrozen)
                {
                    this.generalFormatter.Freeze();
                }
            }
        }

        /// <summary>
        /// Format the specified value along with its units, showing no more than the number of significant digits specified.
        /// </summary>
        /// <typeparam name="TValue">The type of the value.</typeparam>
        /// <param name="value">The value.</param>
        /// <param name="args">Specifies how to format the value and units string. See <see cref="ValuePresenterArgs"/>.</param>
        /// <returns>String representation of the value with units attached.</returns>
        public abstract string FormatValueWithUnit<TValue>(TValue value, ValuePresenterArgs args);

        /// <summary>
        /// Update the current unit display if necessary, and return the current value converted to the default display Unit.
        /// </summary>
        /// <param name="value">Value to convert to the new display unit</param>
        /// <returns>The value converted to the new display unit</returns>
        public abstract double UpdateUnit(double value);

        /// <summary>
        /// Duplicate explicit for implementing the INumericValueFormatter interface for legacy objects
        /// </summary>
        /// <returns>INumericValueFormatter</returns>
        INumericValueFormatter INumericValueFormatter.Duplicate()
        {
            return this.ExplicitDuplicate();
        }

        /// <summary>
        /// Deep copies the specified other setting.
        /// </summary>
        /// <param name="other">The other settings.</param>
        public abstract void DeepCopy(INumericValueFormatter other);

        /// <summary>
        /// Returns a copy of this instance.
        /// </summary>
        protected abstract INumericValueFormatter ExplicitDuplicate();

        /// <summary>
        /// Parse the string and return the resulting value casted to <typeparamref name="TData"/>.
        /// </summary>
        /// <typeparam name="TData">Type of value parsed from string.</typeparam>
        /// <param name="value">String value to represent.</param>
        /// <param name="args">The non-null value presenter arguments that will be used for parsing. This parameter is ignored if it is <c>null</c>.</param>
        /// <exception cref="InvalidCastException">Unable to convert value to specified type.</exception>
        /// <exception cref="FormatException">Specified value is not in a recognizable format.</exception>
        /// <exception cref="OverflowException">Specified value is outside the range of the specified type.</exception>
        /// <returns>The value converted to the specified type.</returns>
        public override TData Parse<TData>(string value, ValuePresenterArgs args)
        {
            // No unit stripping or prefix scaling happens here, and the text goes to the general
            // formatter unchanged.
            var result = this.GeneralFormatter.Parse<TData>(value, args);

            return result;
        }

        /// <summary>
        /// Converts the string to the specified type.
        /// </summary>
        /// <typeparam name="TData">Type of parse value</typeparam>
        /// <param name="value">The value to convert</param>
        /// <param name="args">The non-null value presenter arguments that will be used for parsing. This parameter is ignored if it is <c>null</c>.</param>
        /// <param name="parsedValue">Parsed value.</param>
        /// <returns>Success of parse</returns>
        public override bool TryParse<TData>(string value, ValuePresenterArgs args, out TData parsedValue)
        {
            var result = this.GeneralFormatter.TryParse<TData>(value, args, out parsedValue);

            return result;
        }

        /// <summary>
        /// Tries to remove a unit string from the input string.  If not found, returns true if the string doesn't have letters, false otherwise.
        /// </summary>
        /// <param name="input">Input string</param>
        /// <param name="culture">The culture</param>
        /// <returns>False if a unit was removed; otherwise, true if the remaining string has no letters.</returns>
        protected bool RemoveUnitFromInput(ref string input, CultureInfo culture)
        {
            // The result is false whenever a unit was found and removed. Otherwise it is true only
            // if no letters remain, so "10" and an empty string give true and "10k" gives false.
            int index = -1;
            int unitLength = 0;

            // Try the label first
            string unitAbbreviation = this.Units.BaseUnits;
            string unitLabel = this.Units.UnitsLabel;

            if (!string.IsNullOrEmpty(unitLabel))
            {
                // This is a case-insensitive, culture-aware search for the last occurrence, so "10
                // psi" matches a label of "PSI".
                index = culture.CompareInfo.LastIndexOf(input, unitLabel, CompareOptions.IgnoreCase);

                unitLength = unitLabel.Length;
            }

            // Next, try the abbreviation, as people still tend to enter PSI for example.
            if (index < 0 && !string.IsNullOrEmpty(unitAbbreviation))
            {
                // Only tried when there is no label or the label was not found.
                index = culture.CompareInfo.LastIndexOf(input, unitAbbreviation, CompareOptions.IgnoreCase);

                unitLength = unitAbbreviation.Length;
            }

            // Now remove it.
            if (index >= 0)
            {
                // For "10 PSIN" with abbreviation "PSI", the index is 3, and removing three
                // characters leaves "10 N", whose tail "N" throws below. "10 PSI" leaves "10 " and
                // returns false.
                input = input.Remove(index, unitLength);

                // Check for extra characters (i.e. if you type PSIN to try to mean Newtons, we don't want to allow that to
                // work here)
                string unparsed = input.Substring(index);
                // Only text after the unit is checked. Anything before it, such as the prefix
                // letter in "10k PSI", stays in input for the caller.
                if (unparsed == string.Empty || string.IsNullOrWhiteSpace(unparsed))
                {
                    return false;
                }
                else
                {
                    // Trailing letters are rejected with an exception rather than a false result,
                    // so callers must handle FormatException.
                    throw new FormatException("Invalid unit string format");
                }
            }

            // See if all characters left are numeric.
            return input.All(c => !char.IsLetter(c));
        }
    }
}

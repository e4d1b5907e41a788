using System.Collections.Generic;
using NationalInstruments;
using System.Text.RegularExpressions;
using System;
using System.Linq;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    /// <summary>
    /// Contains data that is related to the scaling of units.
    /// </summary>
    public sealed class MetricUnits : IUnits
    {
        /// <summary>
        /// Abbreviation caches filled by UpdateFormattedUnitsString; Initialize reads them after
        /// that call.
        /// </summary>
        private string _unitNumeratorString;
        private string _unitDenominatorString;
        /// <summary>
        /// When false, ScaleValueAndForceMetricPrefix returns the value unchanged and leaves the
        /// prefix as constructed.
        /// </summary>
        private bool _autoScalePrefix;

        #region Constructor

        /// <summary>
        /// Creates an instance of the MetricUnits class.
        /// </summary>
        /// <param name="unit">The unit.</param>
        public MetricUnits(Unit unit)
            : this(unit, Unit.None, false, false)
        { }

        /// <summary>
        /// Creates an instance of the MetricUnits class.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <param name="autoScalePrefix">Determines whether or not the prefix is scaled automatically.</param>
        public MetricUnits(Unit unit, bool autoScalePrefix)
            : this(unit, Unit.None, false, autoScalePrefix)
        { }

        /// <summary>
        /// Creates an instance of the MetricUnits class.
        /// </summary>
        /// <param name="other">The other instance of MetricUnits passed to the copy constructor.</param>
        public MetricUnits(MetricUnits other)
            : this(other.Numerator, other.Denominator, other.PinNumerator, other._autoScalePrefix)
        { }

        /// <summary>
        /// Creates an instance of the MetricUnits class.
        /// </summary>
        /// <param name="unitNumerator">The numerator unit of a compound unit.</param>
        /// <param name="unitDenominator">The denominator unit of a compound unit.</param>
        /// <param name="pinNumerator">Fixes the numerator to be the only unit that will take a metric prefix.</param>
        /// <param name="autoScalePrefix">Determines whether or not the prefix is scaled automatically.</param>
        public MetricUnits(Unit unitNumerator, Unit unitDenominator, bool pinNumerator, bool autoScalePrefix)
        {
            // All four fields must be set before Initialize, which derives every string from them.
            Numerator = unitNumerator;
            Denominator = unitDenominator;
            PinNumerator = pinNumerator;
            _autoScalePrefix = autoScalePrefix;
            Initialize();
        }

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// First unit in unit string: "Volts" in "Volts/Revoltion".
        /// </summary>
        public Unit Numerator
        {
            get; private set;
        }

        /// <summary>
        /// Unit that represents a divisor like "Revoltion" in "Volts/Revoltion".
        /// </summary>
        public Unit Denominator
        {
            get; private set;
        }

        /// <summary>
        /// Indicates whether the Numerator of the unit is pinned, such that the only part of the unit that will use the metric prefix is the Numerator.
        /// </summary>
        public bool PinNumerator
        { get; private set; }

        /// <summary>
        /// The units with the unit abbreviation: "Volts (V)".
        /// </summary>
        public string Units
        {
            get; private set;
        }

        /// <summary>
        /// The metric units without any prefixes: "V".
        /// </summary>
        public string BaseUnits
        {
            get; private set;
        }

        /// <summary>
        /// The suffix for a value with the current prefix: "mV".
        /// </summary>
        public string FormattedUnits
        {
            get; private set;
        }

        /// <summary>
        /// The units label. It can be used for display purposes in circumstances where the abbreviation is included already elsewhere.
        /// </summary>
        public string UnitsLabel
        {
            get; private set;
        }

        /// <summary>
        /// Returns the units string using the largest possible prefix. For instance, if there is a unit that uses the prefix micro, and supports the prefixes up to and including "Unit.nano",
        /// for an integer array that sets a unit to Unit.Volt the Unit.Milli prefix will be used while displaying the values.
        /// </summary>
        public string LargestUnits
        {
            get; private set;
        }

        /// <summary>
        /// A multiplier to show the user changes and eventually be stored in the appropriate units based on their formatting.
        /// </summary>
        public double ValueMultiplier
        {
            // This is 10 to the minus prefix exponent on UnitThatHasPrefix. Milli (-3) gives 1000
            // and kilo (3) gives 0.001.
            get { return Math.Pow(10, -1 * MetricUnitsUtility.ExponentForPrefix(UnitThatHasPrefix)); }
        }

        /// <summary>
        /// Indicates that the units currently have units and not just "none"
        /// </summary>
        public bool HasUnits
        {
            // Only the numerator is checked; a None numerator counts as no units whatever the
            // denominator is.
            get { return Numerator != Unit.None; }
        }

        /// <summary>
        /// Gets or sets a collection that contains all the known metric prefixes that are not supported by the UnitNode and should not be displayed
        /// </summary>
        internal IEnumerable<Unit> SupportedEntryPrefixesInternal { get; private set; }

        /// <summary>
        /// The unit that is currently forced to take a metric prefix. When PinNumerator is true it returns the denominator, otherwise the numerator.
        /// </summary>
        Unit UnitThatHasPrefix
        {
            get
            {
                return PinNumerator ? Denominator : Numerator;
            }
            set
            {
                // The setter writes to the same side the getter reads from, so a forced prefix
                // lands on the pinned side's counterpart.
                if (PinNumerator)
                {
                    Denominator = value;
                }
                else
                {
                    Numerator = value;
                }
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Returns a string that represents the unit. It is identical to calling the Units property.
        /// </summary>
        /// <returns>A string that represents the units.</returns>
        public override string ToString()
        {
            return Units;
        }

        /// <summary>
        /// Performs an equality test between this and another MetricUnits instance.
        /// </summary>
        /// <param name="obj">The other instance of MetricUnits being check for equality.</param>
        /// <returns>True if the instances are equal; otherwise false.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // MetricUnits defines no == operator, so this compares references.
            if (this == obj)
            {
                return true;
            }

            MetricUnits other = obj as MetricUnits;

            if (other == null)
            {
                return false;
            }

            // Numerator and Denominator include any forced prefix, so the same unit scaled to
            // different prefixes compares unequal.
            if (Numerator == other.Numerator && Denominator == other.Denominator && PinNumerator == other.PinNumerator)
            {
                if (_autoScalePrefix == other._autoScalePrefix)
                    return SupportedEntryPrefixesInternal.SequenceEqual(other.SupportedEntryPrefixesInternal);
            }

            return false;
        }

        /// <summary>
        /// Returns a hashcode for this MetricUnits instance.
        /// </summary>
        /// <returns>A hashcode for this instance.</returns>
        public override int GetHashCode()
        {
            // Forcing a prefix rewrites Numerator or Denominator, so the hash code changes after
            // scaling.
            return Numerator.GetHashCode() ^ Denominator.GetHashCode() ^ PinNumerator.GetHashCode();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Scales the specified value and ensures that the appropriate metric prefix will be used when value is formatted.
        /// </summary>
        /// <param name="value">the original value</param>        
        /// <param name="digits">The number of digits significant.</param>
        /// <returns>The updated value.</returns>
        public double ScaleValueAndForceMetricPrefix(double value, int digits)
        {
            // With auto scaling off, both the value and the current prefix stay as they are.
            if (!_autoScalePrefix)
            {
                return value;
            }

            // Without any unit there is nothing to prefix.
            if (Numerator == Unit.None && Denominator == Unit.None)
            {
                return value;
            }

            // The value is rounded to the requested digits before the exponent is taken. With 6
            // digits, 999.9996 has exponent 2 and roundTo 0.001; it rounds to 1000, so the
            // exponent becomes 3 and kilo is chosen.
            int floorBaseTenExponent = MetricUnitsUtility.GetExponent(value);
            double roundTo = Math.Pow(10, floorBaseTenExponent - digits + 1);
            // If roundTo overflows to infinity, the exponent falls back to 0, which selects no
            // prefix.
            if (!double.IsInfinity(roundTo))
            {
                floorBaseTenExponent = MetricUnitsUtility.GetExponent(Math.Round(value / roundTo, MidpointRounding.AwayFromZero) * roundTo);
            }
            else
            {
                floorBaseTenExponent = 0;
            }

            // Floors to a multiple of 3, e.g. 4 gives 3 and -1 gives -3. The result is then
            // clamped to the first and last supported prefixes.
            int supportedMetricExponent = MetricUnitsUtility.CoerceIntoSupportedPrefixRange((floorBaseTenExponent == 0) ? 0 : (int)(Math.Floor(floorBaseTenExponent / 3d) * 3), SupportedEntryPrefixesInternal);

            // Must run before ValueMultiplier is read, so the multiplier matches the new prefix.
            // For example, 0.0042 V gets milli and returns 4.2.
            ForceMetricPrefixFromExponent(supportedMetricExponent);

            return value * ValueMultiplier;
        }

        /// <summary>
        /// Forces a metric prefix on this unit given the specified exponent.
        /// </summary>
        /// <param name="metricExponent">The exponent for the metric prefix, e.g. -3 for milli.</param>
        public void ForceMetricPrefixFromExponent(int metricExponent)
        {
            Unit prefix;
            if (MetricUnitsUtility.TryGetMetricPrefixForExponent(metricExponent, out prefix))
            {
                // The base unit is taken first and the prefix combined with a bitwise OR, so any
                // previous prefix is replaced. Exponent 0 maps to Unit.None and leaves the bare
                // base unit.
                UnitThatHasPrefix = prefix | UnitThatHasPrefix.GetBaseUnits();
            }
            else
            {
                // Exponents with no entry in the table fall back to the bare base unit.
                UnitThatHasPrefix = UnitThatHasPrefix.GetBaseUnits();
            }

            // Only FormattedUnits and BaseUnits are refreshed; Units, UnitsLabel, LargestUnits and
            // the supported prefixes keep their constructed values.
            UpdateFormattedUnitsString();
        }

        #endregion

        #region Public Methods for IUnits
        /// <summary>
        /// Performs a deep copy on the object.
        /// </summary>
        /// <param name="other">The IUnits object being copied from.</param>
        public void DeepCopy(IUnits other)
        {
            // Throws InvalidCastException if other is not MetricUnits. Initialize rebuilds every
            // derived string and the prefix list.
            MetricUnits input = (MetricUnits)other;
            Numerator = input.Numerator;
            Denominator = input.Denominator;
            PinNumerator = input.PinNumerator;
            _autoScalePrefix = input._autoScalePrefix;
            Initialize();
        }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Queries a specified <see cref="Unit"/> to make sure that it is supported.
        /// </summary>
        /// <param name="unit">The unit being queried.</param>
        /// <returns>Whether the <see cref="Unit"/> is supported or not.</returns>
        public static bool Contains(Unit unit)
        {
            return unit.IsValid();
        }

        #endregion

        #region Private Static Methods

        /// <summary>
        /// Returns a string that has the biggest remaining characters row possible for the GraphY Labels
        /// </summary>
        /// <param name="units">The units</param>
        /// <returns>The largest string possibility</returns>
        private static string LargestStringForUnits(string units)
        {
            // "%" gives "#" and "Hz" gives "###": one extra place for a possible prefix character.
            int length = units.Length;
            // determine if we have to add one
            // this only works because the operators like * or / don't have prefixes.            
            if (!units.Equals("%"))
            {
                length++;
            }
            return new string('#', length);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Initializes the instance that an instance was constructed with.
        /// </summary>
        private void Initialize()
        {
            // Must run first, because it fills the abbreviation fields used below.
            UpdateFormattedUnitsString();
            if (Denominator == Unit.None)
            {
                UnitsLabel = Numerator.ToLocalizedString();
                // The localized name is followed by the abbreviation in parentheses.
                Units = UnitsLabel + " (" + _unitNumeratorString + ")";
            }
            else
            {
                UnitsLabel = Numerator.ToLocalizedString() + "/" + Denominator.ToLocalizedString();
                Units = UnitsLabel + " (" + FormatUnitsStringWithDivision(_unitNumeratorString, _unitDenominatorString) + ")";
            }
            LargestUnits = LargestStringForUnits(BaseUnits);
            // The prefix list comes from the side that carries the prefix.
            // CoerceIntoSupportedPrefixRange reads its first and last entries as the minimum and
            // maximum, so it must be non-empty and ordered by exponent.
            SupportedEntryPrefixesInternal = UnitsExtensions.GetSupportedPrefixes(UnitThatHasPrefix);
        }

        /// <summary>
        /// Updates the formatted units used to display values in this unit.
        /// </summary>
        private void UpdateFormattedUnitsString()
        {
            _unitNumeratorString = Numerator.ToAbbreviation();
            _unitDenominatorString = Denominator.ToAbbreviation();
            if (Denominator == Unit.None)
            {
                FormattedUnits = _unitNumeratorString;
                // Simple units drop the prefix here, but compound units keep the prefixed
                // abbreviations in BaseUnits.
                BaseUnits = Numerator.GetBaseUnits().ToAbbreviation();
            }
            else
            {
                FormattedUnits = FormatUnitsStringWithDivision(_unitNumeratorString, _unitDenominatorString);
                BaseUnits = FormatUnitsStringWithDivision(_unitNumeratorString, _unitDenominatorString);
            }
        }

        /// <summary>
        /// Formats the units string, surrounding them with parentheses if needed.
        /// </summary>
        /// <param name="numerator">Numerator unit string</param>
        /// <param name="denominator">Denominator unit string</param>
        /// <returns>The formatted units string</returns>
        private string FormatUnitsStringWithDivision(string numerator, string denominator)
        {
            // A side that already contains a separator such as '/', '*', a space or '²' is wrapped
            // in parentheses, e.g. "m/s" over "s" gives "(m/s)/s".
            string specialUnitsString = @"[\/²\ \*\Ω-]";
            if (Regex.Match(numerator, specialUnitsString).Success)
            {
                numerator = "(" + numerator + ")";
            }
            if (Regex.Match(denominator, specialUnitsString).Success)
            {
                denominator = "(" + denominator + ")";
            }

            return numerator + "/" + denominator;
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    /// <summary>
    /// A unit of measurement that uses the international standard metric prefixes.
    /// </summary>
    public sealed class MetricUnits : IUnits
    {
        /// <summary>
        /// Abbreviations of the current numerator and denominator. They are refreshed whenever the
        /// prefix changes and are reused when Units is built.
        /// </summary>
        private string _unitNumeratorString;
        private string _unitDenominatorString;
        private bool _autoScalePrefix;

        /// <summary>
        /// Initializes a new instance of the <see cref="MetricUnits"/> class.
        /// </summary>
        /// <param name="unit">
        /// The unit that this instance will represent.
        /// </param>
        public MetricUnits(Unit unit) : this(unit, Unit.None, false, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MetricUnits"/> class.
        /// </summary>
        /// <param name="unit">
        /// The unit that this instance will represent.
        /// </param>
        /// <param name="autoScalePrefix">
        /// A Boolean indicating if this instance can automatically scale it's metric prefix.
        /// </param>
        public MetricUnits(Unit unit, bool autoScalePrefix) : this(unit, Unit.None, false, autoScalePrefix)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MetricUnits"/> class using the value of the parameter specified.
        /// </summary>
        /// <param name="other"><see cref="MetricUnits"/> to copy.</param>
        public MetricUnits(MetricUnits other)
            : this(other.Numerator, other.Denominator, other.PinNumerator, other._autoScalePrefix)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MetricUnits"/> class.
        /// </summary>
        /// <param name="unitNumerator">
        /// The numerator unit this instance will represent.
        /// </param>
        /// <param name="unitDenominator">
        /// The denominator unit this instance will represent.
        /// </param>
        /// <param name="pinNumerator">
        /// Controls if the numerator or denominator changes to engineering notation.
        /// </param>
        /// <param name="autoScalePrefix">
        /// A Boolean indicating if this instance can automatically scale it's metric prefix.
        /// </param>
        public MetricUnits(Unit unitNumerator, Unit unitDenominator, bool pinNumerator, bool autoScalePrefix)
        {
            // All four fields must be set before Initialize, which derives every string and the
            // supported prefixes from them.
            Numerator = unitNumerator;
            Denominator = unitDenominator;
            PinNumerator = pinNumerator;
            _autoScalePrefix = autoScalePrefix;
            Initialize();
        }

        /// <summary>
        /// Gets the numerator value of this instance.
        /// </summary>
        public Unit Numerator { get; private set; }

        /// <summary>
        /// Gets the denominator value of this instance.
        /// </summary>
        public Unit Denominator { get; private set; }

        /// <summary>
        /// Gets a Boolean indicating if the units are representing low-level electrical
        /// units or high-level (scaled) units.
        /// </summary>
        public bool PinNumerator { get; private set; }

        /// <summary>
        /// Gets the unit symbol including base unit and dimension suffix for m, k and M.
        /// </summary>
        public string Units { get; private set; }

        /// <summary>
        /// Gets the unit symbol including base unit.
        /// </summary>
        public string BaseUnits { get; private set; }

        /// <summary>
        /// Gets the number format specifier and unit string.
        /// </summary>
        public string FormattedUnits { get; private set; }

        /// <summary>
        /// Gets the unit label including base unit and dimension suffix for m, k and M.
        /// </summary>
        public string UnitsLabel { get; private set; }

        /// <summary>
        /// Gets this instance's largest <see cref="Units"/> possibility.
        /// </summary>
        public string LargestUnits { get; private set; }

        /// <summary>
        /// Gets the amount that is multiplied to scale the value to match the desired output.
        /// </summary>
        public double ValueMultiplier => Math.Pow(10, -1 * MetricUnitsUtility.ExponentForPrefix(UnitThatHasPrefix));

        /// <summary>
        /// Gets whether there are units in this instance.
        /// </summary>
        public bool HasUnits => !Numerator.Equals(Unit.None);

        /// <summary>
        /// Gets the supported entry prefixes for this unit into display.
        /// </summary>
        internal IEnumerable<Unit> SupportedEntryPrefixesInternal
        {
            get; private set;
        }

        /// <summary>
        /// Gets or sets the <see cref="Unit"/> associated with the prefix (for example, k in kHz).
        /// </summary>
        /// <value>
        /// The <see cref="Unit"/> that has a prefix.
        /// </value>
        private Unit UnitThatHasPrefix
        {
            // When PinNumerator is true the denominator carries the prefix and the numerator stays
            // fixed; otherwise the numerator carries it.
            get { return PinNumerator ? Denominator : Numerator; }
            set
            {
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

        /// <summary>
        /// Returns the unit symbol including base unit and dimension suffix for m, k and M in a user-friendly String.
        /// </summary>
        /// <returns>A user-friendly string representation of Unit</returns>
        public override string ToString()
        {
            return Units;
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="obj">An object to compare with this object.</param>
        /// <returns>true if the current object is equal to the <paramref name="obj"/> parameter; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            var other = obj as MetricUnits;

            if (other == null)
            {
                return false;
            }

            // Equality also compares the auto-scale flag and the supported prefixes in order. The
            // hash uses only some of these fields, so equal instances still hash alike.
            return Numerator == other.Numerator && Denominator == other.Denominator &&
                    PinNumerator == other.PinNumerator && _autoScalePrefix == other._autoScalePrefix &&
                    SupportedEntryPrefixesInternal.SequenceEqual(other.SupportedEntryPrefixesInternal);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // Uses numerator, denominator and pin flag only, so unequal instances may share a
            // hash.
            return Numerator.GetHashCode() ^ Denominator.GetHashCode() ^ PinNumerator.GetHashCode();
        }

        /// <summary>
        /// Takes a value and a number of significant digits and returns a value rounded and scaled
        /// appropriately for this type of value formatter.
        /// </summary>
        /// <param name="value">The value to scale.</param>
        /// <param name="digits">The number of significant digits to round value to after scaling.</param>
        /// <returns>The given value appropriately scaled.</returns>
        public double ScaleValueAndForceMetricPrefix(double value, int digits)
        {
            // With auto-scaling off, both the value and the current prefix are left as they are.
            if (!_autoScalePrefix)
            {
                return value;
            }

            // Unitless values have no prefix to change.
            if (Numerator == Unit.None && Denominator == Unit.None)
            {
                return value;
            }

            // Example: Waveform is: {3.00001e-09, 2.99999e-09, 3.00002e-09} (in seconds)
            // We will round and then pick a metric prefix based on the rounded value which fixes
            // the likely display bug where value could be 1nS, 1.0nS, 1.00nS, 1.000nS or ???E-09

            // Most cases the exponent will be the same, but sometimes it won't, such as 999.99 -> 1E+03, so get it again.
            var exponent = MetricUnitsUtility.GetExponent(value);
            // Example with digits 3: 999.99 has exponent 2, roundingAmount is 10^(2-3+1) = 1, and
            // the value rounds to 1000, so the exponent becomes 3 and kilo is chosen.
            var roundingAmount = Math.Pow(10, exponent - digits + 1);
            // A very large exponent makes the rounding step infinite; the exponent then falls back
            // to 0, which means no prefix.
            if (!double.IsInfinity(roundingAmount))
            {
                exponent = MetricUnitsUtility.GetExponent(Math.Round(value / roundingAmount, MidpointRounding.AwayFromZero) * roundingAmount);
            }
            else
            {
                exponent = 0;
            }

            // Floors the exponent to a multiple of three, then clamps it to the supported
            // prefixes: -7 becomes -9 and 4 becomes 3.
            var supportedExponent = MetricUnitsUtility.CoerceIntoSupportedPrefixRange(
                exponent == 0 ? 0 : (int) (Math.Floor(exponent / 3.0) * 3),
                SupportedEntryPrefixesInternal);
            // The prefix must be set before ValueMultiplier is read on the next line, because the
            // multiplier is derived from it.
            ForceMetricPrefixFromExponent(supportedExponent);
            // In the kilo case above the multiplier is 10^-3, so 999.99 is returned as 0.99999.
            return value * ValueMultiplier;
        }

        /// <summary>
        /// Modifies the units' engineering metric prefix to match the exponent. m is -3, k is 3, and M is 6.
        /// The base units are modified as well to remove metric prefixes from them.
        /// </summary>
        /// <param name="metricExponent">The exponent specifying engineering range.</param>
        public void ForceMetricPrefixFromExponent(int metricExponent)
        {
            Unit prefix;
            if (MetricUnitsUtility.TryGetMetricPrefixForExponent(metricExponent, out prefix))
            {
                // The prefix bits replace any existing prefix while the base unit is kept.
                UnitThatHasPrefix = prefix | UnitThatHasPrefix.GetBaseUnits();
            }
            else
            {
                // Exponents with no matching prefix, such as 12 or 1, leave the bare base unit.
                UnitThatHasPrefix = UnitThatHasPrefix.GetBaseUnits();
            }
            // Only the abbreviation-based strings are refreshed; Units, UnitsLabel, LargestUnits
            // and the supported prefixes keep the values set by Initialize.
            UpdateFormattedUnitsString();
        }

        /// <summary>
        /// Performs a deep copy of the object passed in.
        /// </summary>
        /// <param name="other">The object to deep copy.</param>
        public void DeepCopy(IUnits other)
        {
            // Only a MetricUnits can be copied; any other IUnits throws InvalidCastException.
            var otherMetric = (MetricUnits)other;
            Numerator = otherMetric.Numerator;
            Denominator = otherMetric.Denominator;
            PinNumerator = otherMetric.PinNumerator;
            _autoScalePrefix = otherMetric._autoScalePrefix;
            // Rebuilds all derived strings and the supported prefixes from the copied fields.
            Initialize();
        }

        /// <summary>
        /// Indicates whether the supplied <paramref name="unit"/> is a valid unit.
        /// </summary>
        public static bool Contains(Unit unit)
        {
            return unit.IsValid();
        }

        private static string LargestStringForUnits(string units)
        {
            // Add space between units and unit string length to account for longest prefix that can be used e.g. '#,### μs'
            var unitStringLength = units.Length;
            // The extra character leaves room for a space before a prefix; "%" takes no prefix, so
            // it gets none. A 3-character string yields "####".
            if (!units.Equals("%"))
            {
                unitStringLength++;
            }
            return new string('#', unitStringLength);
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            // Must run first because the Units strings below reuse the abbreviations it sets.
            UpdateFormattedUnitsString();

            // measurements that only use a unit like "s" treat the unit string as localizable
            if (Denominator == Unit.None)
            {
                UnitsLabel = Numerator.ToLocalizedString();
                // A single unit reads as the localized label followed by the abbreviation in
                // parentheses.
                Units = UnitsLabel + " (" + _unitNumeratorString + ")";
            }
            else
            {
                UnitsLabel = Numerator.ToLocalizedString() + "/" + Denominator.ToLocalizedString();
                // Ratios join the localized labels with "/" and also join the abbreviations with
                // "/".
                Units = UnitsLabel + " (" + FormatUnitsStringWithDivision(_unitNumeratorString, _unitDenominatorString) + ")";
            }
            LargestUnits = LargestStringForUnits(BaseUnits);
            // The supported prefixes come from whichever side carries the prefix, so they depend
            // on PinNumerator.
            SupportedEntryPrefixesInternal = UnitThatHasPrefix.GetSupportedPrefixes();
        }

        /// <summary>
        /// Updates the formatted units string.
        /// </summary>
        private void UpdateFormattedUnitsString()
        {
            // Units without unit labels are not localizable
            _unitNumeratorString = Numerator.ToAbbreviation();
            _unitDenominatorString = Denominator.ToAbbreviation();

            if (Denominator == Unit.None)
            {
                FormattedUnits = _unitNumeratorString;
                // Without a denominator, BaseUnits drops the prefix; for ratios it keeps the
                // prefixed abbreviations and matches FormattedUnits.
                BaseUnits = Numerator.GetBaseUnits().ToAbbreviation();
            }
            else
            {
                FormattedUnits = FormatUnitsStringWithDivision(_unitNumeratorString, _unitDenominatorString);
                BaseUnits = FormatUnitsStringWithDivision(_unitNumeratorString, _unitDenominatorString);
            }
        }

        /// <summary>
        /// Surrounds each side of a unit division string with parentheses if it contains certain characters.
        /// </summary>
        /// <param name="numerator">The numerator to check if it contains division or multiplication symbols.</param>
        /// <param name="denominator">The denominator to check if it contains division or multiplication symbols.</param>
        /// <returns>A valid unit division string with parentheses.</returns>
        private string FormatUnitsStringWithDivision(string numerator, string denominator)
        {
            // if somebody changes striDivision definitions in UnitsExtensions, they MUST fix it here
            // since this fixes those definitions,  we can't do it there.
            const string striDivision = @"[\/∕\ \*\∙-]";
            // A side containing a slash, division slash, space, asterisk, bullet operator or
            // hyphen is wrapped in parentheses so the result keeps one top-level division; "a/b"
            // over "c" becomes "(a/b)/c".
            if (Regex.Match(numerator, striDivision).Success)
            {
                numerator = "(" + numerator + ")";
            }
            if (Regex.Match(denominator, striDivision).Success)
            {
                denominator = "(" + denominator + ")";
            }
            return numerator +  "/" + denominator;
        }
    }
}

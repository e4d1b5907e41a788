using NationalInstruments;
using NationalInstruments.ConfigurationUI.MeasurementValueFormatter.Resources;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    /// <summary>
    /// Provides extension methods to <see cref="Unit"/>.
    /// </summary>
    /// <remarks>
    /// <para/>All unit conversions are relative to that unit's base unit. 
    /// <para/>For example, conversions from <see cref="Unit.KiloPascals"/> to 
    /// <see cref="Unit.Atmospheres"/> are first converted to pascals and then to 
    /// atmospheres.
    /// </remarks>
    /// <seealso cref="Unit"/>
    public static class UnitsExtensions
    {
        /// <summary>
        /// Shared by all temperature units so that GetGroup returns the same group for each of
        /// them.
        /// </summary>
        private static readonly string _temperatureGroup = "Temperature";

        /// <summary>
        /// Composite format: argument 0 is the numerator and argument 1 the denominator.
        /// </summary>
        public const string FractionFormat = "{0}/{1}";

        /// <summary>
        /// Dictionary that defines the localized string for each <see cref="Unit"/>.
        /// </summary>
        public static readonly Lazy<Dictionary<Unit, string>> UnitToLocalizedStrings = new Lazy<Dictionary<Unit, string>>(
            () => ((IEnumerable)Enum.GetValues(typeof(Unit))).Cast<Unit>().ToDictionary(unit => unit, unit => unit.ToLocalizedString()));

        /// <summary>
        /// Metric entries are keyed by base unit, and prefixed units reach them through
        /// GetBaseUnits. Entries flagged imperial (trailing true) are looked up by exact value and
        /// never get a prefix.
        /// </summary>
        private static readonly IDictionary<Unit, IUnitsInformation> _unitsInformation = new Dictionary<Unit, IUnitsInformation>
        {
            // Empty units are not valid. This will make the .IsValid() call fail.
            { Unit.None, new UnitsInformation(string.Empty, string.Empty) },
            
            // Custom is a way to specify a null Unit that must be deserialized
            { Unit.Custom, new UnitsInformation(string.Empty, string.Empty) },

            // Other units.
            { Unit.Amps, new UnitsInformation(Strings.A, Strings.AmpsLabel) },
            { Unit.AmpsPeakToPeak, new UnitsInformation(Strings.AmpsPeakToPeak, Strings.AmpsPeakToPeakLabel) },
            { Unit.Atmospheres, new UnitsInformation(Strings.Atmospheres, Strings.AtmospheresLabel) },
            { Unit.Coulombs, new UnitsInformation(Strings.Coulombs, Strings.CoulombsLabel) },
            { Unit.Picocoulombs, new UnitsInformation(Strings.PicoCoulombs, Strings.PicoCoulombsLabel) },
            { Unit.Bits, new UnitsInformation(Strings.Bits, Strings.Bits) },
            { Unit.Days, new UnitsInformation(Strings.Days, Strings.DaysLabel) },
            { Unit.Db, new UnitsInformation(Strings.Db, Strings.DbLabel) },
            { Unit.Dbm, new UnitsInformation(Strings.Dbm, Strings.DbmLabel) },
            { Unit.DbmPerHertz, new UnitsInformation(Strings.DbmPerHz, Strings.DbmPerHzLabel) },
            { Unit.DegreesCelsius, new UnitsInformation(Strings.DegreesCelsius, Strings.DegreesCelsiusLabel, _temperatureGroup) }, 
            { Unit.Divisions, new UnitsInformation(string.Empty, string.Empty) }, // Need to define string.Empty for IUnitsInformation that does not have specific unit string.
            { Unit.Frames, new UnitsInformation(Strings.F, Strings.FramesLabel) },
            { Unit.Gravity, new UnitsInformation(Strings.Gravity, Strings.GravityLabel) },
            { Unit.HertzPerDiv, new UnitsInformation(Strings.HzPerDiv, Strings.HzPerDivLabel) },
            { Unit.Hertz, new UnitsInformation(Strings.Hz, Strings.HzLabel) },
            { Unit.Hours, new UnitsInformation(Strings.Hours, Strings.HoursLabel) },
            { Unit.Kelvin, new UnitsInformation(Strings.Kelvin, Strings.KelvinLabel, _temperatureGroup) },
            { Unit.Meters, new UnitsInformation(Strings.Meters, Strings.MetersLabel) },
            { Unit.MetersPerSecond, new UnitsInformation(Strings.MetersPerSecond, Strings.MetersPerSecondLabel) },
            { Unit.MetersPerSecondSquared, new UnitsInformation(Strings.MetersPerSecondSquared, Strings.MetersPerSecondSquaredLabel) },
            { Unit.Microns, new UnitsInformation(Strings.Microns, Strings.MicronsLabel) },
            { Unit.Newtons, new UnitsInformation(Strings.Newtons, Strings.NewtonsLabel) },
            { Unit.NewtonMeter, new UnitsInformation(Strings.NewtonMeter, Strings.NewtonMeterLabel) },
            { Unit.Ohms, new UnitsInformation(Strings.Ohms, Strings.OhmsLabel) },
            { Unit.Pascals, new UnitsInformation(Strings.Pascals, Strings.PascalsLabel) },
            { Unit.Percent, new UnitsInformation(Strings.PercentSign, Strings.PercentLabel) },
            { Unit.Pixels, new UnitsInformation(Strings.Pixels, Strings.Pixels) },
            { Unit.Samples, new UnitsInformation(Strings.Samples, Strings.SamplesLabel) },
            { Unit.Seconds, new UnitsInformation(Strings.S, Strings.SecondsLabel) },
            { Unit.Minutes, new UnitsInformation(Strings.Minutes, Strings.MinutesLabel) },
            { Unit.Strain, new UnitsInformation(Strings.Strain, Strings.StrainLabel) },
            { Unit.VoltsDb, new UnitsInformation(Strings.VoltsDb, Strings.VoltsDbLabel) },
            { Unit.Volts, new UnitsInformation(Strings.V, Strings.VoltsLabel) },
            { Unit.VoltsOverVolts, new UnitsInformation(Strings.VoltsOverVolts, Strings.VoltsOverVoltsLabel) },
            { Unit.VoltsPeakToPeak, new UnitsInformation(Strings.VoltagePeakToPeak, Strings.VoltsPeakToPeakLabel) },
            { Unit.VoltsSquared, new UnitsInformation(Strings.VoltsSquared, Strings.VoltsSquaredLabel) },
            { Unit.Bar, new UnitsInformation(Strings.Bar, Strings.BarLabel) },
            { Unit.KilogramForce, new UnitsInformation(Strings.KilogramForce, Strings.KilogramForceLabel) },
            { Unit.Watts, new UnitsInformation(Strings.W, Strings.WattsLabel) },

            // Rotation Units
            { Unit.AngleDegrees, new UnitsInformation(Strings.AngleDegrees, Strings.DegreesLabel) },
            { Unit.Radians, new UnitsInformation(Strings.Radians, Strings.RadiansLabel) },
            { Unit.DegreesPerSecond, new UnitsInformation(Strings.DegreesPerSecond, Strings.DegreesPerSecondLabel) },
            { Unit.RadiansPerSecond, new UnitsInformation(Strings.RadiansPerSecond, Strings.RadiansPerSecondLabel) },
            { Unit.Ticks, new UnitsInformation(Strings.Ticks, Strings.TicksLabel) },
            { Unit.Pulses, new UnitsInformation(Strings.Pulses, Strings.PulsesLabel) },
            { Unit.Revolutions, new UnitsInformation(Strings.Revolutions, Strings.RevolutionsLabel) },
            { Unit.PulsesPerRevolution, new UnitsInformation(Strings.PulsesPerRevolution, Strings.PulsesPerRevolutionLabel) },
            { Unit.VoltsRms, new UnitsInformation(Strings.Vrms, Strings.VoltsRmsLabel) },

            // Imperial Units            
            { Unit.DegreesFahrenheit, new UnitsInformation(Strings.DegreesFahrenheit, Strings.DegreesFahrenheitLabel, _temperatureGroup, true) },
            { Unit.DegreesRankine, new UnitsInformation(Strings.DegreesRankine, Strings.DegreesRankineLabel, _temperatureGroup, true) },
            { Unit.Inches, new UnitsInformation(Strings.Inches, Strings.InchesLabel, true) },
            { Unit.InchesPerSecond, new UnitsInformation(Strings.InchesPerSecond, Strings.InchesPerSecondLabel, true) },
            { Unit.InchesPerSecondSquared, new UnitsInformation(Strings.InchesPerSecondSquared, Strings.InchesPerSecondSquaredLabel, true) },
            { Unit.Mils, new UnitsInformation(Strings.Thou, Strings.ThouLabel, true) },
            { Unit.OunceInch, new UnitsInformation(Strings.OunceInch, Strings.OunceInchLabel, true) },
            { Unit.PoundFoot, new UnitsInformation(Strings.PoundFoot, Strings.PoundFootLabel, true) },
            { Unit.Pounds, new UnitsInformation(Strings.PoundsForce, Strings.PoundsForceLabel, true) },
            { Unit.PoundInch, new UnitsInformation(Strings.PoundInch, Strings.PoundInchLabel, true) },
            { Unit.PoundsPerSquareInch, new UnitsInformation(Strings.PoundsPerSquareInch, Strings.PoundsPerSquareInchLabel, true) },
            { Unit.RevolutionsPerMinute, new UnitsInformation(Strings.RPM, Strings.RPMLabel, true) }
        };

        /// <summary>
        /// Gets a value indicating if the unit is valid.
        /// </summary>
        /// <param name="value">The unit to check.</param>
        /// <returns><see langword="true" />, if valid, otherwise <see langword="false" />.</returns>
        public static bool IsValid(this Unit value)
        {
            // None has an entry in the table, so it must be rejected before the lookup.
            if (value == Unit.None)
            {
                return false;
            }

            // Only the base unit is checked. Any prefix bits pass, whether or not that combination
            // is a defined Unit.
            return _unitsInformation.ContainsKey(value.GetBaseUnits());
        }

        /// <summary>
        /// Gets the abbreviation of the <see cref="Unit"/>.
        /// </summary>
        public static string ToAbbreviation(this Unit value)
        {
            IUnitsInformation unitsInformation;

            // An exact imperial match returns its symbol as is. Every other unit falls through to
            // the base-unit path below.
            if (_unitsInformation.TryGetValue(value, out unitsInformation))
            {
                if (unitsInformation.IsImperial)
                {
                    return unitsInformation.UnitSymbol;
                }
            }

            if (!_unitsInformation.TryGetValue(value.GetBaseUnits(), out unitsInformation))
            {
                // An unknown base unit yields an empty string, not an exception.
                return string.Empty;
            }

            // The prefix string from MetricUnitsUtility comes first, then the base symbol. An
            // unprefixed unit gets only the symbol.
            return string.Format(CultureInfo.CurrentCulture, "{0}{1}", MetricUnitsUtility.StringForPrefix(value), unitsInformation.UnitSymbol);
        }

        /// <summary>
        /// Gets the localized value of the <see cref="Unit"/>.
        /// </summary>
        public static string ToLocalizedString(this Unit value)
        {
            IUnitsInformation unitsInformation;
            if (_unitsInformation.TryGetValue(value, out unitsInformation))
            {
                if (unitsInformation.IsImperial)
                {
                    return unitsInformation.LocalizedName;
                }
            }

            // An unknown base unit yields an empty string, not an exception.
            if (!_unitsInformation.TryGetValue(value.GetBaseUnits(), out unitsInformation))
            {
                return string.Empty;
            }

            var unitString = unitsInformation.LocalizedName;
            string prefixToPrepend = MetricUnitsUtility.StringForLabel(value);
            if (!string.IsNullOrEmpty(prefixToPrepend) && !string.IsNullOrEmpty(unitString))
            {
                // for the non "-en" cultures the first letter in the prefix (such as 'G' in 'Gigahertz') are for some reason capitalized on ToLower()
                // So we need to handle this issue by converting the first letter to lower case.
                // We can't do it just for units (unit could have 2 words such as "Amperes peak-to-peak") so we convert this way.
                unitString = char.ToLower(unitString[0], CultureInfo.CurrentUICulture) + unitString.Substring(1);// CURRENT CULTURE
            }
            return prefixToPrepend + unitString;
        }

        /// <summary>
        /// Gets the group of the <see cref="Unit"/>.
        /// </summary>
        public static string GetGroup(this Unit value)
        {
            IUnitsInformation unitsInformation;
            // Looked up by base unit, so every prefixed form shares the group of its base.
            if (!_unitsInformation.TryGetValue(value.GetBaseUnits(), out unitsInformation))
            {
                return string.Empty;
            }

            return unitsInformation.Group;
        }

        /// <summary>
        /// Gets the unit without its prefix.
        /// </summary>
        /// <remarks>
        /// <para/>For example, <see cref="Unit.MillivoltsPeakToPeak"/> would return <see cref="Unit.VoltsPeakToPeak"/>.
        /// </remarks>
        public static Unit GetBaseUnits(this Unit value)
        {
            // Strips the prefix bits and keeps the bits that identify the base unit.
            return value & Unit.BaseMask;
        }

        /// <summary>
        /// Gets the prefix portion of the <see cref="Unit"/>.
        /// </summary>
        /// <remarks>
        /// <para/>For example, <see cref="Unit.VoltsPeakToPeak"/> would return <see cref="Unit.None"/>.<br/>
        /// <para/>For example, <see cref="Unit.MillivoltsPeakToPeak"/> would return <see cref="Unit.Milli"/>.<br/>
        /// </remarks>
        public static Unit GetPrefix(this Unit value)
        {
            // The prefix lives in the top 8 bits. unchecked is required because 0xFF000000 exceeds
            // int.MaxValue.
            return value & (Unit)unchecked((int)0xFF000000);
        }

        /// <summary>
        /// Gets all units that happen to have the same <see cref="GetBaseUnits"/> as the 
        /// given <see cref="Unit"/>.
        /// </summary>
        /// <remarks>
        /// <para/> For example, <see cref="Unit.Volts"/>would return:
        /// <list type="bullet">
        /// <item>Kilovolts</item>
        /// <item>Millivolts</item>
        /// <item>Volts</item>
        /// <item>...and more</item>
        /// </list>
        /// </remarks>
        public static IEnumerable<Unit> GetSupportedPrefixes(this Unit value)
        {
            var baseValue = value.GetBaseUnits();
            var validUnits = new List<Unit>();
            // Tries the single-bit prefixes 0x02000000, 0x04000000 and 0x08000000. Only
            // combinations that Enum.IsDefined accepts are added.
            for (int currentValue = 0x02000000; currentValue <= 0x08000000 && currentValue != 0; currentValue <<= 1)
            {
                if (Enum.IsDefined(typeof(Unit), (Unit)(currentValue + (int)baseValue)))
                {
                    validUnits.Add((Unit)(currentValue + (int)baseValue));
                }
            }

            // The base unit is always included, even if no prefixed form exists. Result order is
            // first loop, then base, then second loop.
            validUnits.Add(baseValue);

            // After 0x40000000 the shift overflows to int.MinValue. That still passes the test, so
            // bit 31 is tried too. The next shift gives 0 and ends the loop.
            for (int currentValue = 0x10000000; currentValue <= 0x40000000 && currentValue != 0; currentValue <<= 1)
            {
                if (Enum.IsDefined(typeof(Unit), (Unit)(currentValue + (int)baseValue)))
                {
                    validUnits.Add((Unit)(currentValue + (int)baseValue));
                }
            }

            return validUnits;
        }

		/// <summary>
		/// Add parentheses around the value if needed. Whether the value needs parentheses is determined by its contents. 
		/// This method returns the value unchanged if it does not need parentheses. 
		/// </summary>
		/// <param name="value">The value to adjust.</param>
		public static string AddParenthesesIfNecessary(string value)
		{
			// Null or empty input returns an empty string, never null.
			if (string.IsNullOrEmpty(value))
			{
				return string.Empty;
			}

			// A slash or space marks a compound unit, for example "m/s" becomes "(m/s)", so it
			// reads as one term next to other text.
			if (value.Contains('/') || value.Contains(' '))
			{
				return '(' + value + ')';
			}

			return value;
		}

        /// <summary>
        /// Creates and returns an instance of a <see cref="INumericValueFormatter" /> that corresponds to the unit system.
        /// </summary>
        public static INumericValueFormatter CreateValueFormatter(this IUnits units)
        {
            // IntegerUnits gets an integer formatter. Every other IUnits gets the default double
            // formatter.
            if (units is IntegerUnits)
            {
                return new IntegerValueFormatter(units);
            }
            return DoubleValueFormatter.CreateDefault(units);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments;

namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    using Resources = NationalInstruments.ConfigurationUI.MeasurementValueFormatter.Resources;
    /// <summary>
    /// Lookup tables for prefixes nano to giga; only multiples of 3 from -9 to 9 map to a prefix.
    /// </summary>
    internal static class MetricUnitsUtility
    {
        static MetricUnitsUtility()
        {
            // Unit.None maps to 0, so exponent 0 resolves to no prefix instead of failing.
            _knownMetricExponents = new Dictionary<Unit, int>()
            {
                { Unit.Nano, -9 },
                { Unit.Micro, -6 },
                { Unit.Milli, -3 },
                { Unit.None, 0 },
                { Unit.Kilo, 3 },
                { Unit.Mega, 6 },
                { Unit.Giga, 9 },
            };

            // No prefix adds no text to the unit string.
            _knownMetricUnitStrings = new Dictionary<Unit, IUnitsInformation>()
            {
                { Unit.Nano, new UnitsInformation(Resources.Strings.Nano, Resources.Strings.NanoLabel) },
                { Unit.Micro, new UnitsInformation(Resources.Strings.Micro, Resources.Strings.MicroLabel) },
                { Unit.Milli, new UnitsInformation(Resources.Strings.Milli, Resources.Strings.MilliLabel) },
                { Unit.None, new UnitsInformation(string.Empty, string.Empty) },
                { Unit.Kilo, new UnitsInformation(Resources.Strings.Kilo, Resources.Strings.KiloLabel) },
                { Unit.Mega, new UnitsInformation(Resources.Strings.Mega, Resources.Strings.MegaLabel) },
                { Unit.Giga, new UnitsInformation(Resources.Strings.Giga, Resources.Strings.GigaLabel) },                
            };
        }

        /// <summary>
        /// Gets the base 10 exponent of a value. For example, the exponent of 1,000 is 3 because Abs(floor(base10(1,000))) equals 3.
        /// </summary>
        /// <param name="value">The value whose base 10 exponent will be calculated.</param>
        /// <returns>The base 10 exponent of <paramref name="value"/>.</returns>
        public static int GetExponent(double value)
        {
            // Uses floor, not truncation, so 1000 gives 3 and 0.05 gives -2.
            return (int)Math.Floor(Math.Log10(Math.Abs(value)));
        }

        /// <summary>
        /// Gets the metric base 10 exponent for a value. For example, for 1000, this method returns 3 because the exponent of 3 maps to the metric prefix -> Kilo.
        /// </summary>
        /// <param name="value">The value whose metric base 10 exponent will be calculated.</param>
        /// <returns>The metric base 10 exponent.</returns>
        public static int GetMetricExponent(double value)
        {
            // For example, 0.05 gives exponent -2, which floors to -3 (milli), and 45000 gives
            // exponent 4, which floors to 3 (kilo).
            return (int)(Math.Floor((int)Math.Floor(Math.Log10(Math.Abs(value))) / 3d) * 3);
        }

        /// <summary>
        /// Gets the supported metric base 10 exponent for a value. In case the <paramref name="baseTenExponent"/> is unsupported, the closest supported metric exponent is returned.
        /// </summary>
        /// <param name="value">The value whose metric base 10 exponent will be calculated.</param>
        /// <param name="baseTenExponent">The original base 10 exponent of the value.</param>
        /// <returns>The supported metric base 10 exponent.</returns>
        public static int GetSupportedMetricExponent(double value, int baseTenExponent)
        {
            // Clamped to [-9, 9]. For example, 11 gives 9, and -11 floors to -12 and is clamped to
            // -9.
            return Math.Max(Math.Min((baseTenExponent == 0) ? 0 : (int)(Math.Floor(baseTenExponent / 3d) * 3), _knownMetricExponents[Unit.Giga]), _knownMetricExponents[Unit.Nano]);
        }

        /// <summary>
        /// Gets the string for a metric prefix. For example, for kilo, this method would return "k."
        /// </summary>
        /// <param name="unit">The unit whose metric prefix string will be returned.</param>
        /// <returns>The metric prefix string.</returns>
        public static string StringForPrefix(Unit unit)
        {
            Unit prefix = unit.GetPrefix();
            // A prefix missing from the table throws KeyNotFoundException from the dictionary
            // indexer.
            return _knownMetricUnitStrings[prefix].UnitSymbol;
        }

        /// <summary>
        /// Gets a meaningful localized description for a metric prefix.
        /// </summary>
        /// <param name="unit">The unit whose description will be returned.</param>
        /// <returns>A meaningful localized description for the unit.</returns>
        public static string StringForLabel(Unit unit)
        {
            Unit prefix = unit.GetPrefix();
            return _knownMetricUnitStrings[prefix].LocalizedName;
        }

        /// <summary>
        /// Gets the base 10 exponent for a metric prefix starting from <see cref="Unit"/>.
        /// </summary>
        /// <param name="unit">The unit whose exponent will be returned.</param>
        /// <returns>The exponent</returns>
        public static int ExponentForPrefix(Unit unit)
        {
            Unit prefix = unit.GetPrefix();
            return _knownMetricExponents[prefix];
        }

        /// <summary>
        /// Gets the metric prefix for the base-10 exponent.
        /// </summary>
        /// <param name="exponent">The exponent for which a metric prefix will be returned.</param>
        /// <returns>The metric prefix for the exponent specified.</returns>
        public static Unit MetricPrefixForExponent(int exponent)
        {
            Unit prefix;
            // An unmatched exponent returns Unit.None, the same result as exponent 0.
            TryGetMetricPrefixForExponent(exponent, out prefix);
            return prefix;
        }

        /// <summary>
        /// Tries to get the metric prefix for the base-10 exponent specified.
        /// </summary>
        /// <param name="exponent">The base-10 exponent whose metric prefix will be returned.</param>
        /// <param name="prefix">On exit, contains the metric prefix for the exponent specified.</param>
        /// <returns>True if the prefix was found, false otherwise.</returns>
        public static bool TryGetMetricPrefixForExponent(int exponent, out Unit prefix)
        {           
            prefix = Unit.None;            
            // Linear scan over seven entries; a dictionary lookup would need the reverse mapping.
            foreach (var pair in _knownMetricExponents)
            {
                if (pair.Value == exponent)
                {
                    prefix = pair.Key;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Throws InvalidOperationException on an empty list. With milli to kilo supported, 6 gives
        /// 3 and -9 gives -3.
        /// </summary>
        internal static int CoerceIntoSupportedPrefixRange(int metricExponent, IEnumerable<Unit> supportedEntryPrefixes)
        {
            int minExponent = ExponentForPrefix(supportedEntryPrefixes.First());
            int maxExponent = ExponentForPrefix(supportedEntryPrefixes.Last());
            return Math.Max(Math.Min(metricExponent, maxExponent), minExponent);
        }

        private static readonly IDictionary<Unit, int> _knownMetricExponents;
        private static readonly IDictionary<Unit, IUnitsInformation> _knownMetricUnitStrings;        
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter.Resources;

namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    /// <summary>
    /// A helper class for UnitsExtensions that deals mostly with metric prefixes and metric units.
    /// </summary>
    internal static class MetricUnitsUtility
    {
        #region Members

        /// <summary>
        /// This dictionary maps units to their exponents. This dictionary should only contain units that
        /// that are meant to represent metric prefixes for now. If more elements containing non-metric
        /// exponents are added, ForceMetricPrefixFromExponent will no longer skip to None, because those exponents would
        /// no longer exist by themselves. This MUST also stay in descending order, otherwise
        /// the other methods and properties break.
        /// </summary>
        private static readonly IDictionary<Unit, int> _knownMetricExponents;

        /// <summary>
        /// The strings.
        /// </summary>
        private static readonly IDictionary<Unit, IUnitsInformation> _knownMetricUnitStrings;

        #endregion // Members

        #region Construction and Disposal

        /// <summary>
        /// Initializes static members of the <see cref="MetricUnitsUtility"/> class.
        /// </summary>
        static MetricUnitsUtility()
        {
            // Only exponents from -9 to 9 in steps of three have a prefix; Unit.None stands for
            // exponent 0.
            _knownMetricExponents = new Dictionary<Unit, int>
                {
                    { Unit.Nano, -9 },
                    { Unit.Micro, -6 },
                    { Unit.Milli, -3 },
                    { Unit.None, 0 },
                    { Unit.Kilo, 3 },
                    { Unit.Mega, 6 },
                    { Unit.Giga, 9 }
                };
            // Unit.None maps to empty strings, so unprefixed units get no prefix symbol or label.
            _knownMetricUnitStrings = new Dictionary<Unit, IUnitsInformation>
            {
                { Unit.Nano, new UnitsInformation(Strings.Nano, Strings.NanoLabel) },
                { Unit.Micro, new UnitsInformation(Strings.Micro, Strings.MicroLabel) },
                { Unit.Milli, new UnitsInformation(Strings.Milli, Strings.MilliLabel) },
                { Unit.None, new UnitsInformation(string.Empty, string.Empty) },
                { Unit.Kilo, new UnitsInformation(Strings.Kilo, Strings.KiloLabel) },
                { Unit.Mega, new UnitsInformation(Strings.Mega, Strings.MegaLabel) },
                { Unit.Giga, new UnitsInformation(Strings.Giga, Strings.GigaLabel) }
            };
        }

        #endregion // Construction and Disposal

        #region Methods

        /// <summary>
        /// Gets the base10 exponent for the provided <paramref name="value"/>.
        /// </summary>
        /// <param name="value">
        /// The value whose base10 exponent will be returned.
        /// </param>
        /// <returns>
        /// The base10 exponent of the value.
        /// </returns>
        public static int GetExponent(double value)
        {
            // The sign is ignored and the result floors toward negative infinity: 0.0042 gives -3,
            // 999.99 gives 2 and -42000 gives 4.
            return (int)Math.Floor(Math.Log10(Math.Abs(value)));
        }

        /// <summary>
        /// Gets the metric exponent for the provided <paramref name="value"/>.
        /// </summary>
        /// <param name="value">
        /// The value whose metric exponent will be returned.
        /// </param>
        /// <returns>
        /// The metric exponent of the value.
        /// </returns>
        public static int GetMetricExponent(double value)
        {
            // Rounds the decimal exponent down to a multiple of three: 0.0042 gives -3, 42000
            // gives 3 and 5e-7 gives -9.
            return (int)(Math.Floor((int)Math.Floor(Math.Log10(Math.Abs(value))) / 3.0) * 3);
        }

        /// <summary>
        /// Gets the supported metric exponent for the provided <paramref name="value"/> and
        /// <paramref name="baseTenExponent"/>.
        /// </summary>
        /// <param name="value">
        /// The value whose metric exponent will be returned.
        /// </param>
        /// <param name="baseTenExponent"></param>
        /// <returns>
        /// The metric exponent
        /// </returns>
        public static int GetSupportedMetricExponent(double value, int baseTenExponent)
        {
            // Same rounding, then clamped to the nano to giga range: 13 gives 9 and -11 gives -9.
            return Math.Max(
                Math.Min(
                    baseTenExponent == 0 ? 0 : (int)(Math.Floor(baseTenExponent / 3.0) * 3),
                    _knownMetricExponents[Unit.Giga]),
                _knownMetricExponents[Unit.Nano]);
        }

        /// <summary>
        /// Finds the string for the Unit passed in.
        /// </summary>
        /// <param name="unit"> The unit to find the string for. This method removes the dimension before finding the correct
        /// string. </param>
        /// <returns> The string to use as a prefix. </returns>
        public static string StringForPrefix(Unit unit)
        {
            var prefix = unit.GetPrefix();
            // The unit's prefix must be one of the seven table keys; any other prefix throws
            // KeyNotFoundException.
            return _knownMetricUnitStrings[prefix].UnitSymbol;
        }

        /// <summary>
        /// Finds the symbol string for the Unit passed in.
        /// </summary>
        /// <param name="unit"> The unit to find the string for. This method removes the dimension before finding the correct
        /// string. </param>
        /// <returns> The Unit symbol localized string. </returns>
        public static string StringForLabel(Unit unit)
        {
            var prefix = unit.GetPrefix();
            // Same key rule as StringForPrefix.
            return _knownMetricUnitStrings[prefix].LocalizedName;
        }

        /// <summary>
        /// Finds the exponent for the prefix of the Unit passed in.
        /// </summary>
        /// <returns>The exponent of the Unit without the dimension.</returns>
        public static int ExponentForPrefix(Unit unit)
        {
            var prefix = unit.GetPrefix();
            // Same key rule as StringForPrefix; Unit.None gives 0.
            return _knownMetricExponents[prefix];
        }

        /// <summary>
        /// Given a base 10 exponent, returns the metric prefix for it.
        /// This method assumes a valid exponent is passed in and does not check if
        /// it is a metric prefix.
        /// </summary>
        /// <param name="exponent">The base 10 exponent.</param>
        /// <returns>The prefix the corresponds to that exponent.</returns>
        public static Unit MetricPrefixForExponent(int exponent)
        {
            Unit prefix;
            // When no prefix matches, Unit.None is returned.
            TryGetMetricPrefixForExponent(exponent, out prefix);
            return prefix;
        }

        /// <summary>
        /// Attempts to get a metric prefix related to a unit.
        /// If the method returns false then the value of the parameter pasted in will be undefined.
        /// </summary>
        /// <param name="exponent">Exponent that will be matched to a prefix.</param>
        /// <param name="prefix">A Unit type that was associated to the passed in exponent.</param>
        /// <returns> True if a prefix was found, false otherwise. </returns>
        public static bool TryGetMetricPrefixForExponent(int exponent, out Unit prefix)
        {
            // The out value starts as Unit.None, so a false result still leaves a defined prefix.
            prefix = Unit.None;
            // The first entry with a matching exponent wins.
            foreach (var exp in _knownMetricExponents)
            {
                if (exp.Value == exponent)
                {
                    prefix = exp.Key;
                    return true;
                }
            }
            return false;
        }

        internal static int CoerceIntoSupportedPrefixRange(int metricExponent, IEnumerable<Unit> supportedEntryPrefixes)
        {
            // Assumes the sequence is ordered by exponent with the smallest first; an empty
            // sequence throws from First. With milli through kilo, 6 clamps to 3 and -9 clamps to
            // -3.
            var min = ExponentForPrefix(supportedEntryPrefixes.First());
            var max = ExponentForPrefix(supportedEntryPrefixes.Last());
            return Math.Max(Math.Min(metricExponent, max), min);
        }

        #endregion // Methods
    }
}

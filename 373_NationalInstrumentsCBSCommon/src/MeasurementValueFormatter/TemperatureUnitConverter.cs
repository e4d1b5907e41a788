/*
 * Converts temperatures among Celsius, Fahrenheit, Kelvin and Rankine through one lazily created
 * shared instance. Unlike the scale-only converters, most of its formulas add an offset as well as
 * multiplying. The base class scales for metric prefixes and then selects one formula here by the
 * pair of base units.
 */
using System;

namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    public sealed class TemperatureUnitConverter : UnitConverter
    {
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode creates the instance once, even under concurrent first
        /// access.
        /// </summary>
        private static readonly Lazy<TemperatureUnitConverter> _instance = new Lazy<TemperatureUnitConverter>(()
            => new TemperatureUnitConverter());

        private TemperatureUnitConverter() : base() { }

        public static UnitConverter Instance
        {
            get { return _instance.Value; }
        }

        /// <summary>
        /// A Fahrenheit or Rankine degree is 1 / 1.8 of a Celsius or Kelvin degree, and the two
        /// absolute-zero values are the offsets between each absolute scale and its everyday
        /// counterpart.
        /// </summary>
        private const double DegreeFPerDegreeC = 1.8;
        private const double AbsoluteZeroInDegreeC = -273.15;
        private const double AbsoluteZeroInDegreeF = -459.67;
        private const double FreezingPtInFahrenheit = 32;

        /// <summary>
        /// All twelve ordered pairs of the four scales are present exactly once, because the base
        /// class uses Single and throws on a missing or repeated pair. Example: 100 °C to
        /// Fahrenheit is 100 × 1.8 + 32 = 212, and 212 °F to Kelvin is (212 + 459.67) / 1.8 =
        /// 373.15, which matches 100 − (−273.15).
        /// </summary>
        protected override System.Collections.Generic.IEnumerable<UnitConverterDefinition> ConverterTable { get; } =
            new[]
            {
                new UnitConverterDefinition(Unit.DegreesRankine, Unit.DegreesCelsius, rankine => (rankine / DegreeFPerDegreeC + AbsoluteZeroInDegreeC)),
                new UnitConverterDefinition(Unit.DegreesRankine, Unit.DegreesFahrenheit, rankine => (rankine + AbsoluteZeroInDegreeF)),
                new UnitConverterDefinition(Unit.DegreesRankine, Unit.Kelvin, rankine => (rankine / DegreeFPerDegreeC)),
                new UnitConverterDefinition(Unit.Kelvin, Unit.DegreesCelsius, kelvin => (kelvin + AbsoluteZeroInDegreeC)),
                new UnitConverterDefinition(Unit.Kelvin, Unit.DegreesFahrenheit, kelvin => (kelvin * DegreeFPerDegreeC + AbsoluteZeroInDegreeF)),
                new UnitConverterDefinition(Unit.Kelvin, Unit.DegreesRankine, kelvin => (kelvin * DegreeFPerDegreeC)),
                new UnitConverterDefinition(Unit.DegreesFahrenheit, Unit.DegreesCelsius, f => ((f - FreezingPtInFahrenheit) / DegreeFPerDegreeC)),
                new UnitConverterDefinition(Unit.DegreesFahrenheit, Unit.Kelvin, f => ((f - AbsoluteZeroInDegreeF) / DegreeFPerDegreeC)),
                new UnitConverterDefinition(Unit.DegreesFahrenheit, Unit.DegreesRankine, f => (f - AbsoluteZeroInDegreeF)),
                new UnitConverterDefinition(Unit.DegreesCelsius, Unit.DegreesFahrenheit, c => (c * DegreeFPerDegreeC + FreezingPtInFahrenheit)),
                new UnitConverterDefinition(Unit.DegreesCelsius, Unit.Kelvin, c => (c - AbsoluteZeroInDegreeC)),
                new UnitConverterDefinition(Unit.DegreesCelsius, Unit.DegreesRankine, c => ((c - AbsoluteZeroInDegreeC) * DegreeFPerDegreeC))
            };
    }
}

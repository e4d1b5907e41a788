/*
 * Converts among seconds, minutes and hertz through one lazily created shared instance, treating a
 * frequency as the reciprocal of a period.
 */
using System;

namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    public sealed class TimeUnitConverter : UnitConverter
    {
        private static readonly Lazy<TimeUnitConverter> _instance = new Lazy<TimeUnitConverter>(()
            => new TimeUnitConverter());

        private TimeUnitConverter() : base() { }

        public static UnitConverter Instance
        {
            get
            {
                return _instance.Value;
            }
        }

        private const double SecondsPerMinute = 60.0;

        /// <summary>
        /// Rows marked unitsInverselyRelated make the base class keep, not negate, the target
        /// prefix exponent. With kilo as exponent 3, 0.002 s to kHz scales to 0.002 × 10³ = 2 and
        /// then yields 1 / 2 = 0.5 kHz, which is 500 Hz. A zero period or frequency gives infinity
        /// under double division.
        /// </summary>
        protected override System.Collections.Generic.IEnumerable<UnitConverterDefinition> ConverterTable { get; } = new[] {
            new UnitConverterDefinition(Unit.Seconds, Unit.Hertz, seconds => 1 / seconds, unitsInverselyRelated: true),
            new UnitConverterDefinition(Unit.Hertz, Unit.Seconds, frequency => 1 / frequency, unitsInverselyRelated: true),
            new UnitConverterDefinition(Unit.Minutes, Unit.Seconds, minutes => minutes * SecondsPerMinute, unitsInverselyRelated: false),
            new UnitConverterDefinition(Unit.Seconds, Unit.Minutes, seconds => seconds / SecondsPerMinute, unitsInverselyRelated: false),
            new UnitConverterDefinition(Unit.Minutes, Unit.Hertz, minutes => 1 / (minutes * SecondsPerMinute), unitsInverselyRelated: true),
            new UnitConverterDefinition(Unit.Hertz, Unit.Minutes, frequency => 1 / frequency / SecondsPerMinute, unitsInverselyRelated: true),
        };
    }
}

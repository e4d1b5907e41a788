/*
 * Abstract base that every digital filter strategy derives from. Subclasses must supply filter
 * support, the custom pulse-width ranges and the driver write. By default no discrete pulse widths
 * are offered. ConvertRangeUnits is the shared helper that turns datasheet ranges, given in
 * seconds, into the units the filter model displays.
 */
using System.Collections.Generic;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering
{
    internal abstract class DigitalFilterConfigurationStrategy : IDigitalFilterConfigurationStrategy
    {
        /// <inheritdoc />
        public abstract bool SupportsDigitalFilter { get; }

        /// <inheritdoc />
        public abstract IEnumerable<ValueAndUnit<Range<double>>> SupportedCustomMinimumPulseWidthRanges { get; }

        /// <inheritdoc />
        public abstract void ConfigureDigitalFilter(IDigitalFilterConfigurationSettings settings);

        /// <inheritdoc />
        public virtual IEnumerable<double> SupportedDiscreteMinimumPulseWidths { get { return new List<double>(); } }

        /// <inheritdoc />
        public virtual bool UseDiscreteMinimumPulseWidths { get { return false; } }

        /// <summary>
        /// Converts one set of ranges to another.
        /// </summary>
        /// <param name="fromUnit">Existing unit.</param>
        /// <param name="toUnit">Desired unit.</param>
        /// <param name="ranges">List of ranges in existing unit.</param>
        /// <returns>List of ranges in new unit.</returns>
        protected IList<ValueAndUnit<Range<double>>> ConvertRangeUnits(
            Unit fromUnit,
            Unit toUnit,
            IList<ValueAndUnit<Range<double>>> ranges)
        {
            // A new list is built, so the input is left unchanged; an empty input yields an empty
            // list.
            var convertedRanges = new List<ValueAndUnit<Range<double>>>();
            foreach (var range in ranges)
            {
                // Both ends are converted on their own, so the order is kept for monotonic
                // scaling. For instance, seconds to microseconds would turn 1e-6..1e-3 into
                // 1..1000.
                var convertedMinimum = PrefixUnitConverter.Instance.Convert(fromUnit, toUnit, range.Value.Minimum);
                var convertedMaximum = PrefixUnitConverter.Instance.Convert(fromUnit, toUnit, range.Value.Maximum);

                convertedRanges.Add(
                    new ValueAndUnit<Range<double>>(new Range<double>(convertedMinimum, convertedMaximum), toUnit));
            }

            return convertedRanges;
        }
    }
}

/*
 * Singleton digital filter configuration strategy for hardware without a digital filter. It
 * reports no support, offers a single zero-to-zero second pulse width range, and ignores configure
 * requests.
 */
using System.Collections.Generic;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal sealed class NullDigitalFilterConfigurationStrategy : DigitalFilterConfigurationStrategy
    {
        private NullDigitalFilterConfigurationStrategy() { }

        public static readonly DigitalFilterConfigurationStrategy Instance
            = new NullDigitalFilterConfigurationStrategy();

        public override bool SupportsDigitalFilter => false;

        /// <summary>
        /// A new list is built on each read. The single 0 s to 0 s range gives consumers one entry
        /// rather than an empty sequence.
        /// </summary>
        public override IEnumerable<ValueAndUnit<Range<double>>> SupportedCustomMinimumPulseWidthRanges =>
            new List<ValueAndUnit<Range<double>>>
            {
                new ValueAndUnit<Range<double>>(new Range<double>(0, 0), Unit.Seconds)
            };

        public override void ConfigureDigitalFilter(IDigitalFilterConfigurationSettings settings) { }
    }
}

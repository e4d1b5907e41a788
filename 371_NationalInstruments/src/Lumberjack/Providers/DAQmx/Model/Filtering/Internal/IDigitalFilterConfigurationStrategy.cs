/*
 * Describes what digital filtering a channel supports, and applies a filter through
 * ConfigureDigitalFilter, which receives the task, the channel and the chosen settings in one
 * object.
 */
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.DAQmx.Api.Internal;
using System.Collections.Generic;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.Internal
{
    internal interface IDigitalFilterConfigurationStrategy
    {
        bool SupportsDigitalFilter { get; }
        /// <summary>
        /// Custom widths are ranges with units, while discrete widths are plain doubles.
        /// </summary>
        IEnumerable<ValueAndUnit<Range<double>>> SupportedCustomMinimumPulseWidthRanges { get; }
        IEnumerable<double> SupportedDiscreteMinimumPulseWidths { get; }
        bool UseDiscreteMinimumPulseWidths { get; }

        void ConfigureDigitalFilter(IDigitalFilterConfigurationSettings settings);
    }
}

/*
 * Exported as a cutoff frequency strategy provider for filters whose cutoffs come from a fixed
 * datasheet list. IsSupported accepts Butterworth only when its cutoffs do not depend on the
 * timebase and its list is non-empty, and AnalogLowpass or HardwareDefined when their own lists
 * are non-empty. Create then wraps the matching list, minus zero, in a static strategy.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering
{
    [Export(typeof(Internal.ICutoffFrequencyCalculationStrategyProvider))]
    internal sealed class StaticCutoffFrequencyCalculationStrategyProvider : Internal.ICutoffFrequencyCalculationStrategyProvider
    {
        public Internal.ICutoffFrequencyCalculationStrategy Create(
            SourceModel.IElementCreateInfo info,
            IAnalogFilterCapabilities datasheet,
            Filter filter)
        {
            // Any other filter value keeps this empty, so the strategy receives an empty list.
            IEnumerable<double> availableCutoffFrequencies = Enumerable.Empty<double>();

            if (filter == Filter.Butterworth)
            {
                availableCutoffFrequencies = datasheet.ButterworthCutoffFrequencies;
            }

            if (filter == Filter.AnalogLowpass)
            {
                availableCutoffFrequencies = datasheet.SupportedLowpassFilterCutoffs;
            }

            if (filter == Filter.HardwareDefined)
            {
                availableCutoffFrequencies = datasheet.SupportedHardwareDefinedFilterCutoffs;
            }

            var cutoffsList = availableCutoffFrequencies.ToList();
            // List.Remove drops only the first 0 entry; for example, cutoffs {0, 100, 1000} become
            // {100, 1000}, because zero stands for the filter being off rather than a cutoff.
            cutoffsList.Remove(0); // filtering is either "on" or "off"
            return new StaticCutoffFrequencyCalculationStrategy(cutoffsList);
        }

        public bool IsSupported(IAnalogFilterCapabilities datasheet, Filter filter)
        {
            if (filter == Filter.Butterworth)
            {
                return !datasheet.ButterworthFilterCutoffFrequencyDependsOnTimebase && !datasheet.ButterworthCutoffFrequencies.IsEmpty();
            }

            if (filter == Filter.AnalogLowpass)
            {
                return !datasheet.SupportedLowpassFilterCutoffs.IsEmpty();
            }

            return filter == Filter.HardwareDefined && !datasheet.SupportedHardwareDefinedFilterCutoffs.IsEmpty();
        }
    }
}

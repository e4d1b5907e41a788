using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// Specifies the filter options for devices that support Custom ADC Timing Modes and Custom Analog Filters.
    /// </summary>
    internal class CSeriesCustomAdcTimingModeBasedFilterManagementStrategy
        : AdcTimingModeBasedFilterManagementStrategy
    {
        protected override IReadOnlyList<Filter> GetSupportedFilters(IAnalogFilterCapabilities datasheet)
        {
            var analogInputDatasheet = (IAnalogInputDatasheet)datasheet;
            // The range is read as [first, last], both included; [2, 3] gives modes 2 and 3.
            var customRangeValues = analogInputDatasheet.ADCCustomTimingModeRange.ToList();
            var namedCustomAdcTimingModes =
                Enumerable.Range((int)customRangeValues[0], (int)(customRangeValues[1] - customRangeValues[0] + 1))
                    .Select(m => (CSeriesNamedCustomAdcTimingMode)(uint)m);
            // The converter drops any mode that has no matching named value, so the list added
            // here can be shorter than the range.
            var cSeriesCustomAdcTimingModes =
                CSeriesCustomAdcTimingModeBasedFilterModel.NamedCustomAdcTimingModeConverter.ConvertAndFilterValuesFromDriver(namedCustomAdcTimingModes);

            // The custom modes are appended after the base filters, so the standard options come
            // first in the list.
            return base.GetSupportedFilters(analogInputDatasheet)
                .Concat(cSeriesCustomAdcTimingModes)
                .ToList();
        }
    }
}

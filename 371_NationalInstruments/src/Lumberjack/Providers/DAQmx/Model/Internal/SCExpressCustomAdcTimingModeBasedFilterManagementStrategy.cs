/*
 * Builds filter choices from the datasheet's custom ADC timing mode range: None, then one Filter
 * per timing mode, mapping mode m to Delta1Ms + m - 1. GetLabel reverses that mapping to show the
 * mode number. The first non-None entry is tagged high resolution and the last high speed.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.DAQmx.Datasheet.Internal;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal class SCExpressCustomAdcTimingModeBasedFilterManagementStrategy : AdcTimingModeBasedFilterManagementStrategy
    {
        protected override IReadOnlyList<Filter> GetSupportedFilters(IAnalogFilterCapabilities datasheet)
        {
            List<uint> adcCustomTimingModeRange = new List<uint>();
            if (datasheet is IAnalogInputDatasheet analogInputDatasheet)
            {
                adcCustomTimingModeRange = analogInputDatasheet.ADCCustomTimingModeRange.ToList();
            }

            // The second range element is used as an inclusive upper bound. For example, range
            // {1,10} gives modes 1 to 10, and {3,10} gives 3 to 10. The code indexes the range
            // without a guard, so it needs at least two elements.
            return new Filter[] { Filter.None }
                .Concat(Enumerable.Range((int)adcCustomTimingModeRange[0], (int)adcCustomTimingModeRange[1] - (int)adcCustomTimingModeRange[0] + 1)
                .Select(m => (Filter)(Filter.Delta1Ms - 1 + m)))
                .ToList();
        }

        public override string GetLabel(Filter filter)
        {
            if (filter == Filter.None)
            {
                return base.GetLabel(filter);
            }
            // Enum subtraction yields the underlying integer, reversing the mapping above; for
            // example Delta1Ms + 4 gives timing mode 5.
            var timingMode = filter - Filter.Delta1Ms + 1;
            var sb = new StringBuilder(timingMode.ToString(CultureInfo.InvariantCulture));

            // Reads SupportedFilters, so Initialize must have run first. With range {3,10}, mode 3
            // gets the high resolution tag and mode 10 the high speed tag. With a single mode,
            // only the first branch matches, so it gets high resolution alone.
            if (filter == SupportedFilters.First(f => f != Filter.None))
            {
                sb.Append(" (" + LocalizedStrings.HighResolution + ")");
            }
            else if (filter == SupportedFilters.Last(f => f != Filter.None))
            {
                sb.Append(" (" + LocalizedStrings.HighSpeed + ")");
            }

            return sb.ToString();
        }
    }
}

/*
 * Builds the C Series digital lowpass filter choices and the default filter from the datasheet's
 * driver filter responses. Each response is converted to one or more Filter values. Both overrides
 * pass their result through one shared helper. While the comb-filter feature toggle is off, that
 * helper swaps Comb for None.
 */
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.FeatureToggles;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal sealed class CSeriesDigitalLowpassFilterManagementStrategy : HardwareFilterManagementStrategy
    {
        protected override IReadOnlyList<Filter> GetSupportedFilters(IAnalogFilterCapabilities datasheet)
        {
            // Driver responses with no known mapping are dropped before conversion, and SelectMany
            // lets one driver response expand into several filters.
            var supportedLowpassFilters = datasheet.GetSupportedCSeriesDigitalLowpassFilterResponses()
               .Where(CSeriesDigitalLowpassFilterModel.FilterResponseConverter.ContainsDriverValue)
               .SelectMany(CSeriesDigitalLowpassFilterModel.FilterResponseConverter.ConvertValueFromDriverForMultiple)
               .ToList();

            ReplaceFilterTypeCombWithFilterTypeNoneIfNecessary(supportedLowpassFilters);
            return supportedLowpassFilters;
        }

        protected override Filter GetDefaultFilter(IAnalogFilterCapabilities datasheet)
        {
            FilterResponse1 defaultFilterResponse = datasheet.DefaultFilterResponse;
            Filter defaultLowpassFilter = CSeriesDigitalLowpassFilterModel.FilterResponseConverter.ConvertValueFromDriver(defaultFilterResponse);
            // The default is wrapped in a list only so the Comb-to-None helper can be reused.
            // Single then holds because the helper removes at most one Comb and adds None only if
            // it is absent.
            List<Filter> supportedLowpassFilters = new List<Filter> { defaultLowpassFilter };
            ReplaceFilterTypeCombWithFilterTypeNoneIfNecessary(supportedLowpassFilters);
            return supportedLowpassFilters.Single();
        }

        /// <summary>
        /// When the toggle is off, Comb becomes None. If None is already in the list it is not
        /// added again.
        /// </summary>
        private void ReplaceFilterTypeCombWithFilterTypeNoneIfNecessary(List<Filter> supportedLowpassFilters)
        {
            if (!supportedLowpassFilters.Contains(Filter.Comb) ||
                FlexLoggerDAQmxFeatureToggles.AreCombFiltersEnabled)
            {
                return;
            }

            supportedLowpassFilters.Remove(Filter.Comb);
            if (!supportedLowpassFilters.Contains(Filter.None))
            {
                supportedLowpassFilters.Add(Filter.None);
            }
        }
    }
}

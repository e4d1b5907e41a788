/*
 * Offers a fixed choice of None or AnalogLowpass whatever the datasheet says, and keeps the base
 * default of None.
 */
using NationalInstruments.DAQmx.Datasheet.Internal;
using System.Collections.Generic;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal sealed class PxiAnalogLowpassFilterManagementStrategy : HardwareFilterManagementStrategy
    {
        protected override IReadOnlyList<Filter> GetSupportedFilters(IAnalogFilterCapabilities datasheet)
        {
            return new List<Filter>
                {
                    Filter.None,
                    Filter.AnalogLowpass
                };
        }
    }
}

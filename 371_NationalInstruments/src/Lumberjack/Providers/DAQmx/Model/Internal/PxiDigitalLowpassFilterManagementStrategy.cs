using System.Collections.Generic;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// Specifies the filter options for devices with PXI slots that support PXI front panel lowpass filtering.
    /// </summary>
    internal sealed class PxiDigitalLowpassFilterManagementStrategy
        : HardwareFilterManagementStrategy
    {
        /// <summary>
        /// Ignores the datasheet; these devices always offer only None and HardwareDefined.
        /// </summary>
        protected override IReadOnlyList<Filter> GetSupportedFilters(IAnalogFilterCapabilities datasheet)
        {
            return new List<Filter>
            {
                Filter.None,
                Filter.HardwareDefined
            };
        }
    }
}

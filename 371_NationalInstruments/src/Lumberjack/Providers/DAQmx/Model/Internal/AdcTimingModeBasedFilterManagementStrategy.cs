/*
 * Turns an analog input device's supported ADC timing modes into the filters offered to the user,
 * mapping driver values through the filter model's converter.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// Offers as filters the ADC timing modes the analog input device supports.
    /// </summary>
    internal abstract class AdcTimingModeBasedFilterManagementStrategy : HardwareFilterManagementStrategy
    {
        protected override IReadOnlyList<Filter> GetSupportedFilters(IAnalogFilterCapabilities datasheet)
        {
            // A capabilities object that is not an IAnalogInputDatasheet throws
            // InvalidCastException; the result is built once as a list.
            return AdcTimingModeBasedFilterModel.AdcTimingModeConverter
                .ConvertAndFilterValuesFromDriver(((IAnalogInputDatasheet)datasheet).SupportedADCTimingModes)
                .ToList();
        }
    }
}

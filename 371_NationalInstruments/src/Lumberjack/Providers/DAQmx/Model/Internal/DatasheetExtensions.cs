using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// The filter capabilities a device's datasheet reports, as the hardware filter management strategy providers read them.
    /// </summary>
    internal static class DatasheetExtensions
    {
        /// <summary>
        /// The filter responses of a C Series (CompactDAQ) device's digital lowpass filter: the responses the datasheet
        /// reports, none where it reports no response setting or the device sits in a PXI chassis.
        /// </summary>
        public static IEnumerable<FilterResponse1> GetSupportedCSeriesDigitalLowpassFilterResponses(this IAnalogFilterCapabilities datasheet)
        {
            if (!datasheet.SupportsFilterResponse || IsPxi(datasheet))
            {
                return Enumerable.Empty<FilterResponse1>();
            }

            return datasheet.SupportedFilterResponses ?? Enumerable.Empty<FilterResponse1>();
        }

        /// <summary>
        /// Whether a PXI device has an analog lowpass filter the user switches on: it can enable its filter and reports
        /// lowpass cutoffs.
        /// </summary>
        public static bool AnySupportedPxiAnalogLowpassFilterResponses(IAnalogInputDatasheet datasheet)
        {
            return IsPxi(datasheet)
                && datasheet.SupportsFilterEnable
                && (datasheet.SupportedLowpassFilterCutoffs?.Any() ?? false);
        }

        /// <summary>
        /// Whether the datasheet reports a filter one of the hardware filter management strategies can manage: C Series
        /// digital lowpass responses, a PXI analog lowpass, hardware-defined cutoffs or ADC timing modes with a custom range.
        /// </summary>
        public static bool SupportsFiltering(this IAnalogFilterCapabilities datasheet)
        {
            var analogInputDatasheet = datasheet as IAnalogInputDatasheet;
            return datasheet.GetSupportedCSeriesDigitalLowpassFilterResponses().Any()
                || (datasheet.SupportedHardwareDefinedFilterCutoffs?.Any() ?? false)
                || (analogInputDatasheet != null
                    && (AnySupportedPxiAnalogLowpassFilterResponses(analogInputDatasheet)
                        || (analogInputDatasheet.SupportedADCTimingModes.Any() && analogInputDatasheet.ADCCustomTimingModeRange.Any())));
        }

        private static bool IsPxi(IDatasheet datasheet)
        {
            return datasheet.BusType == BusType.Pxi || datasheet.BusType == BusType.Pxie;
        }
    }
}

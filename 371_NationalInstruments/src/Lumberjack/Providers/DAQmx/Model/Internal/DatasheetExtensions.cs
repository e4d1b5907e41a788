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

        /// <summary>
        /// Whether the device has the legacy counters of a CompactDAQ chassis, as its datasheet says.
        /// </summary>
        public static bool HasLegacyCounters(this IDatasheet datasheet)
        {
            return ReadAttribute(datasheet, nameof(HasLegacyCounters), false);
        }

        /// <summary>
        /// Whether the device is a serial digital I/O module (its lines are reconfigured together), as its datasheet says.
        /// </summary>
        public static bool IsSerialDiDoModule(this IDatasheet datasheet)
        {
            return ReadAttribute(datasheet, nameof(IsSerialDiDoModule), false);
        }

        /// <summary>
        /// Whether the counter can be routed to a CompactDAQ chassis's counters, as its datasheet says.
        /// </summary>
        public static bool CanConnectToCdaqChassisCounters(this ICounterInputDatasheet datasheet)
        {
            return ReadAttribute(datasheet, nameof(CanConnectToCdaqChassisCounters), false);
        }

        /// <summary>
        /// Whether the counter measures linear velocity as a frequency, as its datasheet says.
        /// </summary>
        public static bool SupportsLinearVelocityFrequencyCounter(this ICounterInputDatasheet datasheet)
        {
            return ReadAttribute(datasheet, nameof(SupportsLinearVelocityFrequencyCounter), false);
        }

        /// <summary>
        /// The device's legacy counter sources (without the device name), as its datasheet lists them.
        /// </summary>
        public static IEnumerable<string> GetLegacyCounterSources(this ICounterInputDatasheet datasheet)
        {
            return ReadAttribute(datasheet, "LegacyCounterSources", new string[0]);
        }

        /// <summary>
        /// The PFI line a digital line doubles as: the line's datasheet entry names its number; a line the datasheet
        /// gives none (or no source) has none.
        /// </summary>
        public static bool TryGetPfiLineNumber(this IDatasheet datasheet, string source, out int pfiLineNumber)
        {
            var number = ReadAttribute<int?>(datasheet, "PfiLineNumber", null);
            pfiLineNumber = number ?? -1;
            return number.HasValue && source != null;
        }

        private static T ReadAttribute<T>(IDatasheet datasheet, string attribute, T defaultValue)
        {
            switch (datasheet)
            {
                case NationalInstruments.DAQmx.Datasheet.Internal.Datasheet device:
                    return device.GetAttributeValueOrDefault(attribute, defaultValue);
                case CompositeDatasheet composite:
                    return ReadAttribute(composite.DefaultDatasheet, attribute, defaultValue);
                default:
                    return defaultValue;
            }
        }

        private static bool IsPxi(IDatasheet datasheet)
        {
            return datasheet.BusType == BusType.Pxi || datasheet.BusType == BusType.Pxie;
        }
    }
}

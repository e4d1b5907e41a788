/*
 * Exports, through MEF, a provider that decides whether the C Series custom ADC timing mode filter
 * strategy applies to a device, and creates that strategy. IsSupported looks only at the
 * datasheet. Create ignores both arguments and returns a new strategy on every call, so callers
 * check IsSupported first.
 */
using System.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.SourceModel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [Export(typeof(IHardwareFilterManagementStrategyProvider))]
    internal sealed class CSeriesCustomAdcTimingModeBasedFilterManagementStrategyProvider
        : IHardwareFilterManagementStrategyProvider
    {
        public IHardwareFilterManagementStrategy Create(IElementCreateInfo info, IAnalogFilterCapabilities datasheet)
        {
            return new CSeriesCustomAdcTimingModeBasedFilterManagementStrategy();
        }

        public bool IsSupported(IAnalogFilterCapabilities datasheet, AnalogFilteredInputModel inputModel)
        {
            // All four conditions must hold: the datasheet is an analog input datasheet on a
            // CompactDAQ bus, it lists at least one supported ADC timing mode, and its custom
            // timing mode range is not empty. Any other datasheet type gives false.
            return datasheet is IAnalogInputDatasheet analogInputDatasheet
                && analogInputDatasheet.BusType == NationalInstruments.DAQmx.Api.Internal.BusType.CompactDaq
                && analogInputDatasheet.SupportedADCTimingModes.Any()
                && analogInputDatasheet.ADCCustomTimingModeRange.Any();
        }
    }
}

/*
 * Exported provider for the custom ADC timing mode strategy. It reports support only for an
 * IAnalogInputDatasheet on PXI Express that lists at least one ADC timing mode and a non-empty
 * custom timing mode range. Any other capabilities object yields false, and Create ignores its
 * arguments.
 */
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [Export(typeof(IHardwareFilterManagementStrategyProvider))]
    internal sealed class SCExpressCustomAdcTimingModeBasedFilterManagementStrategyProvider : IHardwareFilterManagementStrategyProvider
    {
        public IHardwareFilterManagementStrategy Create(IElementCreateInfo info, IAnalogFilterCapabilities datasheet)
        {
            return new SCExpressCustomAdcTimingModeBasedFilterManagementStrategy();
        }

        public bool IsSupported(IAnalogFilterCapabilities datasheet, AnalogFilteredInputModel inputModel)
        {
            if (datasheet is IAnalogInputDatasheet analogInputDatasheet)
            {
                return analogInputDatasheet.BusType == BusType.Pxie
                    && analogInputDatasheet.SupportedADCTimingModes.Any()
                    && analogInputDatasheet.ADCCustomTimingModeRange.Any();
            }

            return false;
        }
    }
}

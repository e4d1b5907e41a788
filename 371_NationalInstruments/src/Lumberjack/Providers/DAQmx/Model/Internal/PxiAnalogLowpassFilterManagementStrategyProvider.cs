/*
 * Exported provider for the PXI analog lowpass strategy. It reports support only when the
 * capabilities object is also an IAnalogInputDatasheet and the datasheet extension finds any PXI
 * analog lowpass responses. The input model is never consulted, and Create ignores its arguments.
 */
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [Export(typeof(IHardwareFilterManagementStrategyProvider))]
    internal sealed class PxiAnalogLowpassFilterManagementStrategyProvider : IHardwareFilterManagementStrategyProvider
    {
        public IHardwareFilterManagementStrategy Create(IElementCreateInfo info, IAnalogFilterCapabilities datasheet)
        {
            return new PxiAnalogLowpassFilterManagementStrategy();
        }

        public bool IsSupported(IAnalogFilterCapabilities datasheet, AnalogFilteredInputModel inputModel)
        {
            // Any capabilities object that is not an IAnalogInputDatasheet fails the pattern match
            // and yields false.
            return datasheet is IAnalogInputDatasheet analogInputDatasheet &&
                DatasheetExtensions.AnySupportedPxiAnalogLowpassFilterResponses(analogInputDatasheet);
        }
    }
}

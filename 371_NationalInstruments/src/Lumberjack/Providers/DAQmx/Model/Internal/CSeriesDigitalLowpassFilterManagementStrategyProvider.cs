/*
 * Exported through MEF as one hardware filter strategy provider. It reports support when the
 * datasheet lists at least one C Series digital lowpass response and the input is not an edge
 * counter. Create ignores its arguments and returns a new strategy.
 */
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [Export(typeof(IHardwareFilterManagementStrategyProvider))]
    internal sealed class CSeriesDigitalLowpassFilterManagementStrategyProvider : IHardwareFilterManagementStrategyProvider
    {
        public IHardwareFilterManagementStrategy Create(IElementCreateInfo info, IAnalogFilterCapabilities datasheet)
        {
            return new CSeriesDigitalLowpassFilterManagementStrategy();
        }

        public bool IsSupported(IAnalogFilterCapabilities datasheet, AnalogFilteredInputModel inputModel)
        {
            // Edge counter inputs are rejected even when the device lists lowpass responses.
            return datasheet.GetSupportedCSeriesDigitalLowpassFilterResponses().Any() &&
                !(inputModel is EdgeCounterInputModel);
        }
    }
}

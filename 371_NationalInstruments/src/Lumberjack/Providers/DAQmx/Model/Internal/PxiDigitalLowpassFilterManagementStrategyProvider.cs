/*
 * Exported provider for the PXI digital lowpass strategy. It reports support whenever the
 * datasheet lists at least one hardware-defined filter cutoff, for any input model. Create returns
 * a new strategy instance without using its arguments.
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
    internal sealed class PxiDigitalLowpassFilterManagementStrategyProvider : IHardwareFilterManagementStrategyProvider
    {
        public IHardwareFilterManagementStrategy Create(IElementCreateInfo info, IAnalogFilterCapabilities datasheet)
        {
            return new PxiDigitalLowpassFilterManagementStrategy();
        }

        public bool IsSupported(IAnalogFilterCapabilities datasheet, AnalogFilteredInputModel inputModel)
        {
            return datasheet.SupportedHardwareDefinedFilterCutoffs.Any();
        }
    }
}

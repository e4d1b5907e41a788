/*
 * Factory for hardware filter strategies. IsSupported also receives the input model, but Create
 * gets only the creation info and the datasheet, so the input model does not reach the created
 * strategy through Create.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.Internal
{
    internal interface IHardwareFilterManagementStrategyProvider
    {
        bool IsSupported(IAnalogFilterCapabilities datasheet, AnalogFilteredInputModel inputModel);
        IHardwareFilterManagementStrategy Create(IElementCreateInfo info, IAnalogFilterCapabilities datasheet);
    }
}

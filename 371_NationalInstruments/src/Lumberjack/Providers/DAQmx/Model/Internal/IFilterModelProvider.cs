/*
 * Factory for filter models. IsSupported weighs the filter, the datasheet's filter capabilities
 * and the input model together, and CreateModel then needs only the creation info.
 */
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal interface IFilterModelProvider
    {
        bool IsSupported(Filter filter, IAnalogFilterCapabilities datasheet, AnalogFilteredInputModel inputModel);
        FilterModel CreateModel(IElementCreateInfo info);
    }
}

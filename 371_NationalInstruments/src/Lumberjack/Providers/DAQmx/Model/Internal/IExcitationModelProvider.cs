/*
 * Factory for excitation models: IsSupported checks an analog input model, and Create builds the
 * model from creation info.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal interface IExcitationModelProvider
    {
        bool IsSupported(AnalogInputModel model);
        ExcitationModel Create(IElementCreateInfo info);
    }
}

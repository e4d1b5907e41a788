/*
 * Factory for digital filter strategies: IsSupported checks an InputModel, and Create builds a
 * strategy for a DigitalFilterModel.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.Internal
{
    internal interface IDigitalFilterConfigurationStrategyProvider
    {
        bool IsSupported(InputModel model);
        IDigitalFilterConfigurationStrategy Create(IElementCreateInfo info, DigitalFilterModel filterModel);
    }
}

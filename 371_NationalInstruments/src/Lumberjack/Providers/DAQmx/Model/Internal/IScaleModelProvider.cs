/*
 * Pairs a ScaleType with a CreateModel method that builds a scale model from creation info.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal interface IScaleModelProvider
    {
        ScaleType ScaleType { get; }
        ScaleModel CreateModel(IElementCreateInfo info);
    }
}

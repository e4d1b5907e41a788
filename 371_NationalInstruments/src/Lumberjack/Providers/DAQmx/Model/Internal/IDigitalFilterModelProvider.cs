/*
 * Factory for digital filter models: IsSupported checks a datasheet, and CreateModel builds the
 * model from creation info alone.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;
using NationalInstruments.SourceModel;
using NationalInstruments.DAQmx.Datasheet.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal interface IDigitalFilterModelProvider
    {
        bool IsSupported(IDatasheet datasheet);
        DigitalFilterModel CreateModel(IElementCreateInfo info);
    }
}

/*
 * Factory for output models, chosen in IsSupported by physical generation and datasheet;
 * CreateModel builds one from creation info.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Output;
using NationalInstruments.SourceModel;
using NationalInstruments.DAQmx.Datasheet.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal interface IOutputModelProvider
    {
        bool IsSupported(PhysicalGeneration physicalGeneration, IDatasheet datasheet);
        OutputModel CreateModel(IElementCreateInfo info);
    }
}

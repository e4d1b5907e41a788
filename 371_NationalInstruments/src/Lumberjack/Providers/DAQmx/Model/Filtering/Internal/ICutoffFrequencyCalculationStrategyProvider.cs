/*
 * Factory contract for cutoff strategies: IsSupported tests a datasheet's filter capabilities
 * together with a Filter, and Create builds the strategy for that same pair.
 */
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.Internal
{
    internal interface ICutoffFrequencyCalculationStrategyProvider
    {
        bool IsSupported(IAnalogFilterCapabilities datasheet, Filter filter);
        ICutoffFrequencyCalculationStrategy Create(IElementCreateInfo info, IAnalogFilterCapabilities datasheet, Filter filter);
    }
}

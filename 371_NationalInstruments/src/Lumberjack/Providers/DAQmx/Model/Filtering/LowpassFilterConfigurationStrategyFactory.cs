/*
 * Picks the shared lowpass strategy instance for an input model: analog models first, then counter
 * models. Any other model, or null, gets null, which callers must handle.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering
{
    internal class LowpassFilterConfigurationStrategyFactory
    {
        public static ILowpassFilterConfigurationStrategy CreateLowpassFilterConfigurationStrategy(
            InputModel inputModel)
        {
            if (inputModel is AnalogInputModel)
            {
                return AnalogInputLowpassFilterConfigurationStrategy.Instance;
            }

            if (inputModel is CounterInputModel)
            {
                return CounterInputLowpassFilterConfigurationStrategy.Instance;
            }

            // Null signals that no lowpass strategy applies to this model.
            return null;
        }
    }
}

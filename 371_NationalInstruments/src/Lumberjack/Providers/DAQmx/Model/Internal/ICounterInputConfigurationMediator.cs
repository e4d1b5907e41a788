/*
 * Range configuration for counter inputs, adding a frequency range given as a sequence of doubles.
 */
using System.Collections.Generic;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal interface ICounterInputConfigurationMediator : IRangeConfigurationMediator
    {
        IEnumerable<double> FrequencyRange { get; }
    }
}

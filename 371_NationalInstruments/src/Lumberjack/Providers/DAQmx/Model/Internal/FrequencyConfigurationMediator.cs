/*
 * Frequency counter mediator; it only passes the channel to the counter base, which supplies the
 * frequency range.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal sealed class FrequencyConfigurationMediator : CounterInputConfigurationMediator
    {
        public FrequencyConfigurationMediator(InputChannelModel channel) : base(channel)
        {
        }
    }
}

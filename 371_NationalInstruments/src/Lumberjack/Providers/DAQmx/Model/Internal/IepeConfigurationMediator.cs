/*
 * Analog input configuration mediator for IEPE channels that adds no members of its own. All of
 * its behavior comes from AnalogInputConfigurationMediator.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal sealed class IepeConfigurationMediator : AnalogInputConfigurationMediator
    {
        public IepeConfigurationMediator(InputChannelModel channel)
            : base(channel)
        {
        }
    }
}

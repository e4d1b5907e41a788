/*
 * Shared base for the current, thermocouple and voltage mediators; it only forwards the channel to
 * RangeConfigurationMediator.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal abstract class AnalogInputConfigurationMediator : RangeConfigurationMediator
    {
        protected AnalogInputConfigurationMediator(InputChannelModel channel) : base(channel)
        {
        }
    }
}

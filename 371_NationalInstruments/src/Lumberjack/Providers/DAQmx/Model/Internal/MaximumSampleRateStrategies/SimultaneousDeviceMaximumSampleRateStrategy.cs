/*
 * Simplest strategy for devices that sample simultaneously: IsSupported checks only the
 * datasheet's SimultaneousSamplingSupported flag, and the maximum rate is always the datasheet's
 * single-channel rate, whatever the channel count.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.MaximumSampleRateStrategies
{
    internal class SimultaneousDeviceMaximumSampleRateStrategy : MaximumSampleRateStrategy
    {
        public SimultaneousDeviceMaximumSampleRateStrategy(AnalogInputChannelService channelService)
            : base(channelService)
        {
        }

        public static bool IsSupported(AnalogInputChannelService service)
        {
            return service.Channel.Datasheet.SimultaneousSamplingSupported;
        }
        
        public override double MaximumSampleRate => Channel.Datasheet.MaximumSingleChannelRate;
    }
}

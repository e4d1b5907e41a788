/*
 * Sample-rate strategy for modules without simultaneous sampling, where all enabled analog inputs
 * share one converter budget. The rate is the datasheet single-channel rate when one input or none
 * is enabled, otherwise the multi-channel rate split evenly across the enabled inputs.
 */
using System;
using System.Linq;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.MaximumSampleRateStrategies
{
    internal class MultiplexedDeviceMaximumSampleRateStrategy : MaximumSampleRateStrategy
    {
        public MultiplexedDeviceMaximumSampleRateStrategy(AnalogInputChannelService channelService)
            : base(channelService)
        {}

        public static bool IsSupported(AnalogInputChannelService service)
        {
            return !service.Channel.Datasheet.SimultaneousSamplingSupported;
        }

        public override double MaximumSampleRate
        {
            get
            {
                // Counts available, configured adapters whose primary model is an analog input;
                // unlike the base helper, this count does not exclude disabled adapters.
                var enabledInputChannels = Channel.ModuleModel
                                                  .InputChannelAdapters
                                                  .Count(c => c.Available  && c.Configured && c.PrimaryChannelModel is AnalogInputChannelModel);

                // With 4 enabled inputs, a single-channel rate S and a multi-channel rate M, this
                // gives Min(S, M/4), so the split rate can never go above S.
                return enabledInputChannels <= 1
                           ? Channel.Datasheet.MaximumSingleChannelRate
                           : Math.Min(Channel.Datasheet.MaximumSingleChannelRate, Channel.Datasheet.MaximumMultiChannelRate/enabledInputChannels);
            }
        }
    }
}

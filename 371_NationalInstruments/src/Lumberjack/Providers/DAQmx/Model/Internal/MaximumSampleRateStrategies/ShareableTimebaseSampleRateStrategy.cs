/*
 * Raises an analog input channel's maximum sample rate when another module in the same chassis
 * offers a faster shareable timebase. The getter falls back to the base single-channel rate when
 * there is no chassis proxy, or when no other available, configured module has its first analog
 * input subsystem at the same SampleRateLevel with a configured analog input channel. It also
 * falls back when none of those channels has a timebase faster than this channel's fastest.
 * Otherwise the single-channel rate is scaled up by the ratio of the faster timebase to this
 * channel's own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.MaximumSampleRateStrategies
{
    internal class ShareableTimebaseSampleRateStrategy : SimultaneousDeviceMaximumSampleRateStrategy
    {
        public ShareableTimebaseSampleRateStrategy(AnalogInputChannelService channelService)
            : base(channelService)
        {
        }

        /// <summary>
        /// Requiring a non-empty SupportedTimebaseRates list keeps the Max() call in the getter
        /// from running on an empty sequence.
        /// </summary>
        public static bool IsSupported(AnalogInputChannelService service)
        {
            return service.Channel.Datasheet.SimultaneousSamplingSupported && service.Channel.Datasheet.SupportedTimebaseRates.Any();
        }

        public override double MaximumSampleRate
        {
            get
            {
                var chassisProxy = Channel.GetFirstAncestorOfType<DAQmxChassisModelProxy>();

                if (chassisProxy == null)
                {
                    return base.MaximumSampleRate;
                }

                var subsystem = Channel.GetFirstAncestorOfType<AnalogInputChannelSubsystemModel>();
                var targetSampleRateLevel = subsystem.SampleRateLevel;
                var defaultSharingChannels = new List<AnalogInputChannelModel>();

                foreach (DAQmxModuleModel module in chassisProxy.DAQmxModules)
                {
                    // The channel's own module is skipped by reference, and unavailable or
                    // unconfigured modules are ignored.
                    if (!ReferenceEquals(module, subsystem.ModuleModel) && module.Available && module.Configured)
                    {
                        var analogSubsystem = module.AnalogInputChannelSubsystems.FirstOrDefault();
                        // Only the first configured adapter whose primary channel is an analog
                        // input counts, so each module adds at most one channel.
                        var defaultSharedInputChannel =
                            (analogSubsystem?.InputChannelAdapters.FirstOrDefault(c => c.Configured && c.PrimaryChannelModel is AnalogInputChannelModel))
                            ?.PrimaryChannelModel as AnalogInputChannelModel;

                        if (analogSubsystem != null && analogSubsystem.SampleRateLevel == targetSampleRateLevel && defaultSharedInputChannel != null)
                        {
                            defaultSharingChannels.Add(defaultSharedInputChannel);
                        }
                    }
                }

                if (!defaultSharingChannels.Any())
                {
                    return base.MaximumSampleRate;
                }

                var maxRate = Channel.Datasheet.SupportedTimebaseRates.Max();
                // The running value starts at this channel's own maximum, so only a strictly
                // faster timebase elsewhere changes the result; MaxOrDefault(0) lets channels
                // without timebase rates contribute nothing.
                var otherMaxRate = maxRate;

                foreach (var defaultChannel in defaultSharingChannels)
                {
                    otherMaxRate = Math.Max(otherMaxRate, defaultChannel.Datasheet.SupportedTimebaseRates.MaxOrDefault(0));
                }
                if (otherMaxRate <= maxRate)
                {
                    return base.MaximumSampleRate;
                }

                // Example: own timebase 10,000,000 and single-channel rate 50,000 give a divisor
                // of 200; a shared timebase of 12,000,000 then yields 12,000,000 / 200 = 60,000.
                var discardingRate = maxRate / Channel.Datasheet.MaximumSingleChannelRate;
                return otherMaxRate / discardingRate;
            }
        }
    }
}

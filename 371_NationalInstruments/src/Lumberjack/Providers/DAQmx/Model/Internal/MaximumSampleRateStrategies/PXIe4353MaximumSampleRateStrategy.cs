/*
 * Sample-rate strategy for 4353 modules that splits the ADC convert rate between the even and odd
 * channel groups and caps the result at 90. When the channel has no custom ADC timing filter, it
 * falls back to the simultaneous-device calculation.
 */
using System;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.MaximumSampleRateStrategies
{
    internal class PXIe4353MaximumSampleRateStrategy : SimultaneousDeviceMaximumSampleRateStrategy
    {
        public PXIe4353MaximumSampleRateStrategy(AnalogInputChannelService channelService) 
            : base(channelService)
        { }

        public static bool IsSupported(AnalogInputChannelService channelService)
        {
            return channelService.ModuleModel.Is4353();
        }

        public override double MaximumSampleRate
        {
            get
            {
                double adcConvertRate;
                if (!TryGetAdcConvertRate(out adcConvertRate)) return base.MaximumSampleRate;

                var configuredChannels = GetConfiguredPhysicalChannelNumbers();
                var evenChannels = configuredChannels.Count(n => n % 2 == 0);
                var oddChannels = configuredChannels.Count - evenChannels;

                // Channels 0, 1 and 2 give 2 even and 1 odd, so the result is Min(rate / 2, 90);
                // with no configured channels the double division gives infinity and the cap of 90
                // is returned.
                return Math.Min(adcConvertRate / Math.Max(evenChannels, oddChannels), 90);
            }
        }
    }
}

/*
 * Sample-rate strategy for 4357 modules that divides the ADC convert rate by the channel count on
 * the busiest of 5 ADCs, capped at 100. Without a custom ADC timing filter it falls back to the
 * simultaneous-device calculation.
 */
using System;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.MaximumSampleRateStrategies
{
    internal class PXIe4357MaximumSampleRateStrategy : SimultaneousDeviceMaximumSampleRateStrategy
    {
        public PXIe4357MaximumSampleRateStrategy(AnalogInputChannelService channelService) 
            : base(channelService)
        { }

        public static bool IsSupported(AnalogInputChannelService channelService)
        {
            return channelService.ModuleModel.Is4357();
        }

        public override double MaximumSampleRate
        {
            get
            {
                double adcConvertRate;
                if (!TryGetAdcConvertRate(out adcConvertRate)) return base.MaximumSampleRate;

                // Channels 0, 5 and 10 all fall on ADC 0, giving 3 and a result of Min(rate / 3,
                // 100); zero configured channels divides by 0, giving infinity, so the cap
                // applies.
                var maxNumberOfSignalsAnyAdcMustConvert = GetMaximumNumberOfConfiguredChannelsOnAnyOneAdc(5);

                return Math.Min(adcConvertRate / maxNumberOfSignalsAnyAdcMustConvert, 100);
            }
        }
    }
}

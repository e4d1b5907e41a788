using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.MaximumSampleRateStrategies
{
    /// <summary>
    /// Used for modules the datasheet marks as slow.
    /// </summary>
    internal class SlowBackgroundConvertMaximumSampleRateStrategy : MaximumSampleRateStrategy
    {
        public SlowBackgroundConvertMaximumSampleRateStrategy(AnalogInputChannelService channelService)
            : base(channelService)
        {
        }

        /// <summary>
        /// This relies only on the datasheet flag, so the choice between this and other strategies
        /// is made by the caller.
        /// </summary>
        public static bool IsSupported(AnalogInputChannelService service)
        {
            return service.Channel.Datasheet.IsSlowModule;
        }

#pragma warning disable SA1615 // Element return value must be documented
#pragma warning disable 1587
          /// <summary>
        /// On a 622x, 623x or 78xx, the sample clock performance goes down as the number of channels in the channel list goes up. 
        /// 622x has speed table information that is used to calculate the maximum sample rate so this method can be avoided.
        /// </summary>
#pragma warning restore 1587
#pragma warning restore SA1615 // Element return value must be documented
        public override double MaximumSampleRate => 80000000.0 / Channel.Datasheet.SlowSamplePeriod;
    }
}

/*
 * Sample-rate strategy for 4309 modules, which maps the load on the busiest of 8 ADCs to a fixed
 * rate from a lookup.
 */
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.MaximumSampleRateStrategies
{
    internal class PXIe4309MaximumSampleRateStrategy : MaximumSampleRateStrategy
    {
        public PXIe4309MaximumSampleRateStrategy(AnalogInputChannelService channelService) 
            : base(channelService)
        { }

        public static bool IsSupported(AnalogInputChannelService service)
        {
            return service.ModuleModel.Is4309();
        }

        public override double MaximumSampleRate
        {
            get
            {
                // Channels 0 and 8 both land on ADC 0, so configuring only those two gives a count
                // of 2 and the 200000 entry.
                var maxNumberOfSignalsAnyAdcMustConvert = GetMaximumNumberOfConfiguredChannelsOnAnyOneAdc(8);

                switch (maxNumberOfSignalsAnyAdcMustConvert)
                {
                    case 1:
                        return 2000000;
                    case 2:
                        return 200000;
                    case 3:
                        return 133000;
                    case 4:
                        return 100000;
                }
                // Any other count, whether 0 configured channels or more than four on one ADC,
                // gives a rate of 0.
                return 0;
            }
        }
    }
}

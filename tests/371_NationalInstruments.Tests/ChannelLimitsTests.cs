/*
 * Checks two channel limits. A composite built from three channel services must report the largest
 * of their minimum sample rates. A sensor-power excitation model switched to an external source
 * must yield exactly one metadata item. The services are transparent proxies made by a RealProxy
 * subclass, so each one presents the whole channel service interface but answers only the
 * sample-rate getter; any other member call fails the test at once.
 */
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using ElementCreateInfo = NationalInstruments.SourceModel.ElementCreateInfo;
using Xunit;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Tests
{
    /// <summary>
    /// A composite of channel services reports the tightest minimum sample rate, and sensor power metadata is read
    /// for every source a device offers.
    /// </summary>
    public class ChannelLimitsTests
    {
        [Fact]
        public void CompositeMinimumSampleRateIsTheHighestMinimumOfItsServices()
        {
            // The NaN service sits between 10 and 50; the expected result is 50, the larger of 10
            // and 50, so the NaN entry does not displace it.
            var composite = new CompositeChannelService(new[] { RateService.Create(10), RateService.Create(double.NaN), RateService.Create(50) });

            Assert.Equal(50, composite.MinimumSampleRate);
        }

        [Fact]
        public void SensorPowerMetadataIsReadWithAnExternalSource()
        {
            var model = (SensorPowerExcitationModel)SensorPowerExcitationModel.Create(ElementCreateInfo.ForNew);
            model.ExcitationSource = ExcitationSource.External;

            var items = model.MetadataItems.ToList();

            // With ExcitationSource.External the model must hold exactly one metadata item;
            // Assert.Single fails on none as well as on several.
            Assert.Single(items);
        }

        /// <summary>A channel service that answers only its minimum sample rate.</summary>
        private sealed class RateService : RealProxy
        {
            private readonly double _minimumSampleRate;

            /// <summary>
            /// Passing the interface type tells RealProxy what the transparent proxy must present,
            /// so the cast in Create succeeds.
            /// </summary>
            private RateService(double minimumSampleRate) : base(typeof(IChannelService))
            {
                _minimumSampleRate = minimumSampleRate;
            }

            public static IChannelService Create(double minimumSampleRate) => (IChannelService)new RateService(minimumSampleRate).GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                // A property getter arrives as a method named get_ plus the property name, so any
                // other member call fails here instead of quietly getting the rate.
                Assert.Equal("get_MinimumSampleRate", call.MethodName);
                // With no out arguments (null, count 0), the rate becomes the call's return value
                // and the caller's logical call context is carried back.
                return new ReturnMessage(_minimumSampleRate, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}

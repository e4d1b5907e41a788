using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using Xunit;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Tests
{
    /// <summary>
    /// The DAQmx provider's display-strategy rules for chassis: a CompactDAQ chassis with an address is shown as a network
    /// chassis, one without as a USB chassis; modules and other families are left to other providers.
    /// </summary>
    public class ChassisDisplayStrategyTests
    {
        [Fact]
        public void CompactDaqChassisIsShownAsNetworkOrUsbByItsAddresses()
        {
            var usb = new UsbCdaqChassisDisplayStrategyProvider();
            var network = new NetworkCdaqChassisDisplayStrategyProvider();
            var usbChassis = new HardwareInformation(null) { IsChassis = true, DeviceFamily = DeviceFamily.CompactDAQ };
            var networkChassis = new HardwareInformation(null, usbChassis) { IpAddresses = new[] { "localhost" } };
            var module = new HardwareInformation(null, networkChassis) { IsChassis = false };
            var fieldDaq = new HardwareInformation(null, networkChassis) { DeviceFamily = DeviceFamily.FieldDAQ };

            Assert.True(usb.IsSupported(usbChassis));
            Assert.False(network.IsSupported(usbChassis));
            Assert.True(network.IsSupported(networkChassis));
            Assert.False(usb.IsSupported(networkChassis));
            Assert.False(network.IsSupported(module));
            Assert.False(network.IsSupported(fieldDaq));
            Assert.True(new FieldDAQDeviceDisplayStrategyProvider().IsSupported(fieldDaq));
        }
    }
}

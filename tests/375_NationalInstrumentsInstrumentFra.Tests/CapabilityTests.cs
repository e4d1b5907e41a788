/*
 * Parses the shared capabilities JSON into StaticCapabilities and checks the channels, ranges,
 * units and modes read from it. It then drives DriverFactory and DeviceCapabilities with fakes.
 * The factory's capabilities come from a native provider, so ProvideCapabilities first writes
 * parsed JSON into the factory's private static per-product cache through reflection. Every device
 * test must seed its product number before asking the factory. The cache is static, so its entries
 * stay for the rest of the process, and the tests use different product numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NationalInstruments.InstrumentFramework.Converters;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using NationalInstruments.InstrumentFramework.Vps;
using NationalInstruments.InstrumentFramework.ZalvaRen.Internal;
using Xunit;

namespace NationalInstruments.InstrumentFramework.ZalvaRen.Tests
{
    /// <summary>A device's channels, ranges, units and modes as read from the capabilities provider's JSON.</summary>
    public class CapabilityTests
    {
        /// <summary>
        /// The property is expression-bodied, so every read parses the JSON again into a new
        /// object.
        /// </summary>
        private static StaticCapabilities Smu => new StaticCapabilities(CapabilitiesJson.TwoChannelSmu);

        /// <summary>
        /// Single throws when no range, or more than one, carries the label.
        /// </summary>
        private static IRange Range(IEnumerable<IRange> ranges, string label) => ranges.Single(range => range.Label == label);

        [Fact]
        public void EachChannelInTheJsonIsASourceOfItsOwnNumber()
        {
            StaticCapabilities capabilities = Smu;

            // Both channels are counted, though channel 1 lists nothing but defaults.
            Assert.Equal(2, capabilities.NumberOfChannels);
            Assert.Equal("0", capabilities.GetStaticSourceCapabilities(0).ChannelName);
            Assert.Equal("1", capabilities.GetStaticSourceCapabilities(1).ChannelName);
        }

        [Fact]
        public void SenseAndTransientModesAreTheListedOnesAndAChannelWithoutThemHasNone()
        {
            StaticSourceCapabilities channel0 = Smu.GetStaticSourceCapabilities(0);
            StaticSourceCapabilities channel1 = Smu.GetStaticSourceCapabilities(1);

            // "remote" is not the exact mode name and is skipped.
            Assert.Equal(new[] { SenseMode.Local, SenseMode.Remote }, channel0.SupportedSenseModes.ToArray());
            // The transient modes come from the Mode field of each entry in channel 0's list, in
            // order.
            Assert.Equal(new[] { TransientResponseMode.Normal, TransientResponseMode.Fast }, channel0.SupportedTransientResponseModes.ToArray());
            // Channel 1 has neither key and yields empty lists, not an error.
            Assert.Empty(channel1.SupportedSenseModes);
            Assert.Empty(channel1.SupportedTransientResponseModes);
        }

        /// <summary>
        /// Each default is built from its label text. 600 mV gives ±0.6 millivolts, 6 V gives ±6 V,
        /// 10 mA gives ±0.01 in milliamps, and 1 uA gives ±1e-6 in microamps. These defaults are
        /// not looked up in the listed ranges. The limit list is empty and the listed 6 V level
        /// range is unipolar, yet the 6 V limit default spans -6 to 6.
        /// </summary>
        [Theory]
        [InlineData("voltage level", 0.6, MetricPrefix.Milli, Units.Volts)]
        [InlineData("voltage limit", 6.0, MetricPrefix.None, Units.Volts)]
        [InlineData("current level", 0.01, MetricPrefix.Milli, Units.Amps)]
        [InlineData("current limit", 1e-6, MetricPrefix.Micro, Units.Amps)]
        public void DefaultRangesAreSymmetricAboutZeroInTheUnitsOfTheirText(string which, double bound, MetricPrefix prefix, Units unit)
        {
            StaticSourceCapabilities channel = Smu.GetStaticSourceCapabilities(0);
            IRange range = which == "voltage level" ? channel.VoltageLevelRangeDefault
                : which == "voltage limit" ? channel.VoltageLimitRangeDefault
                : which == "current level" ? channel.AmperageLevelRangeDefault
                : channel.AmperageLimitRangeDefault;

            // The bounds are compared to 12 decimal places.
            Assert.Equal(-bound, range.Minimum, 12);
            Assert.Equal(bound, range.Maximum, 12);
            Assert.Equal(prefix, range.Units.Prefix);
            Assert.Equal(unit, range.Units.Unit);
        }

        [Fact]
        public void RangesTakeTheirUnitsFromTheNominalMaximumAndPulsingOnlyCurrentRangesAreLeftOut()
        {
            StaticSourceCapabilities channel = Smu.GetStaticSourceCapabilities(0);

            // The prefix follows the nominal maximum: 0.6 is milli, 6 has none, and 0.00001 is
            // micro.
            Assert.Equal(MetricPrefix.Milli, Range(channel.VoltageLevelRanges, "600 mV").Units.Prefix);
            Assert.Equal(MetricPrefix.None, Range(channel.VoltageLevelRanges, "6 V").Units.Prefix);
            Assert.Equal(MetricPrefix.Micro, Range(channel.AmperageLevelRanges, "10 uA").Units.Prefix);
            // The 10 A range is pulsing only and is dropped, while 1 A, flagged false, stays.
            // Ordinal order puts "1 A" before "10 uA".
            Assert.Equal(new[] { "1 A", "10 uA" }, channel.AmperageLevelRanges.Select(range => range.Label).OrderBy(label => label, StringComparer.Ordinal));
            // The nominal bounds stay the overranging-disabled pair even where an enabled pair extends them.
            Assert.Equal(0.6, Range(channel.VoltageLevelRanges, "600 mV").Maximum);
            // With no voltage limit list in the JSON, the list is empty.
            Assert.Empty(channel.VoltageLimitRanges);
        }

        [Fact]
        public void OutputFunctionsBecomeOperatingModesAndUnknownOnesAreSkipped()
        {
            StaticCapabilities capabilities = Smu;

            // DC Voltage and Pulse Current map in their listed order. Arbitrary has no mode and is
            // skipped.
            Assert.Equal(new[] { OperatingMode.MeasureAndWriteVoltage, OperatingMode.PulseMeasureAndWriteCurrent }, capabilities.SupportedOperatingModes.ToArray());
            Assert.True(capabilities.SupportsSequenceMode);
            // The JSON has no auto-range entry, and the property reads false.
            Assert.False(capabilities.SupportsAutoRange);
        }

        [Fact]
        public void MeasurementCapabilitiesAreTheDevicesApertureRangeInSecondsAndItsFetchSupport()
        {
            var measure = (VpsMeasureCapabilitiesInformation)Smu.VpsMeasureCapabilitiesInformation;

            // The aperture bounds are taken as given, in seconds.
            Assert.Equal(0.000016, measure.ApertureTimeRange.Minimum);
            Assert.Equal(1.0, measure.ApertureTimeRange.Maximum);
            Assert.Equal(Units.Seconds, measure.ApertureTimeRange.Units.Unit);
            Assert.True(measure.SupportsFetch);
        }

        [Fact]
        public void MalformedCapabilitiesLeaveADeviceWithoutChannelsButAnUnknownRangeTypeFails()
        {
            // Truncated JSON does not throw; the capabilities simply have no channels.
            Assert.Equal(0, new StaticCapabilities("{ \"Product Name\": ").NumberOfChannels);

            string unknownRangeType = CapabilitiesJson.TwoChannelSmu.Replace("Unipolar Positive", "Unipolar Sideways");
            // An unknown Range Type throws ArgumentException from the constructor.
            Assert.Throws<ArgumentException>(() => new StaticCapabilities(unknownRangeType));
        }
    }

    /// <summary>The device capabilities the plug-in's factory gives the host.</summary>
    public class DriverFactoryTests
    {
        /// <summary>
        /// This is the one product number in the delay theory whose minimum is not zero.
        /// </summary>
        private const ulong ProductNumber4154 = 1957807300;

        /// <summary>
        /// The capabilities provider is a native library that is not installed here: its answer for a product is put in
        /// the factory's per-product cache, where the provider's answer is kept.
        /// </summary>
        internal static void ProvideCapabilities(ulong productId, string json)
        {
            // Reflection reaches the private static field staticCapabilitiesForProductID. Renaming
            // or retyping that field breaks every device test here.
            var cache = (Dictionary<ulong, StaticCapabilities>)typeof(StaticCapabilitiesFactory)
                .GetField("staticCapabilitiesForProductID", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // The write is made under a lock on the dictionary itself.
            lock (cache)
            {
                cache[productId] = new StaticCapabilities(json);
            }
        }

        internal DeviceCapabilities CreateDevice(ulong productId, FakeCreationInformation information = null)
        {
            // Every device gets the two-channel JSON whatever its product. The product number is
            // written into the information last, over any value the caller set.
            ProvideCapabilities(productId, CapabilitiesJson.TwoChannelSmu);
            information = information ?? new FakeCreationInformation();
            information.ProductIdentifier = productId;
            return (DeviceCapabilities)new DriverFactory().GetDeviceCapabilities(new FakeDeviceManager(), information);
        }

        [Fact]
        public void TheDevicesSourcesAreItsChannelsEachWithItsCapabilities()
        {
            DeviceCapabilities device = CreateDevice(1002);

            // There is one source per channel, each the device name and channel number joined by a
            // slash.
            Assert.Equal(new[] { "Dev1/0", "Dev1/1" }, device.Sources);
            var source = (SourceCapabilities)device.CapabilitiesForSource(new SourceIdentificationInformation("Dev1/1", 1002));
            Assert.Equal("1", source.ChannelName);
            // Channel 1's current level default is "1 A", so its maximum is 1.
            Assert.Equal(1.0, source.AmperageLevelRangeDefault.Maximum);
        }

        [Theory]
        [InlineData(ProductNumber4154, 3e-5)]
        [InlineData(1003UL, 0.0)]
        public void SourceDelayRunsUpToTenSecondsFromTheProductsMinimum(ulong productId, double minimum)
        {
            // The delay range for channel 0 is read for each product number.
            IRange delay = CreateDevice(productId).SourceDelayRangeForSource(new SourceIdentificationInformation("Dev1/0", productId));

            // The minimum is 3e-5 for ProductNumber4154 and 0 for the other product; both ranges
            // end at 10 seconds.
            Assert.Equal(minimum, delay.Minimum);
            Assert.Equal(10.0, delay.Maximum);
            Assert.Equal(Units.Seconds, delay.Units.Unit);
        }

        [Theory]
        [InlineData(30975UL, "zalvaren416x")]
        [InlineData(30831UL, "zalvaren416x")]
        [InlineData(1004UL, "zalvarenscx")]
        public void BoosterAndHighPowerProductsUseThe416xExpert(ulong productId, string expert)
        {
            // 30975 and 30831 map to the 416x expert, while 1004 gets the other expert.
            Assert.Equal(expert, CreateDevice(productId).ExpertName);
        }

        [Fact]
        public void AnAbsentDeviceIsNamedFromItsStaticCapabilitiesWithoutTheMakersPrefix()
        {
            var absent = new FakeCreationInformation { ProductName = "NI PXIe-4137", DevicePresence = DevicePresence.NotPresent };
            var present = new FakeCreationInformation { ProductName = "NI PXIe-4137" };

            // The absent device's name comes from the JSON's Product Name, 4139, not from its own
            // information's 4137. The present device keeps its own name. Either way, the maker's
            // leading word is dropped.
            Assert.Equal("PXIe-4139", CreateDevice(1005, absent).ProductName);
            Assert.Equal("PXIe-4137", CreateDevice(1006, present).ProductName);
        }

        [Fact]
        public void ADeviceWithoutAProductNumberIsRefusedAndOneWithoutTheCapabilitiesLibraryReportsIt()
        {
            var factory = new DriverFactory();

            // Product number 0 is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => factory.GetDeviceCapabilities(new FakeDeviceManager(), new FakeCreationInformation { ProductIdentifier = 0 }));
            // 424242 has no cache entry, so the factory turns to the native provider, which cannot
            // be loaded here, and DllNotFoundException follows.
            Assert.Throws<DllNotFoundException>(() => factory.GetDeviceCapabilities(new FakeDeviceManager(), new FakeCreationInformation { ProductIdentifier = 424242 }));
        }

        [Fact]
        public void ADeviceIsInUseWhileTheDriverReportsASessionOnItAndSoAreTheSessionsSources()
        {
            ProvideCapabilities(1007, CapabilitiesJson.TwoChannelSmu);
            var driver = new FakeSessionInformationFunction { Json = SessionRuleTests.SessionsJson(SessionRuleTests.Token(1, SessionPriority.HighPriority, 2), "\"1\"") };
            // The device is built directly so that the driver utility can use the fake's
            // GetOpenSessionsInformation.
            var device = new DeviceCapabilities(new FakeDeviceManager(), new MIDriverUtility(driver.GetOpenSessionsInformation, "NationalInstruments.InstrumentFramework.Vps"),
                new FakeCreationInformation { ProductIdentifier = 1007 });

            Assert.True(device.IsDeviceInUse);
            // With the session JSON built from the token and the channel string "1", Dev1/1 is in
            // use and Dev1/0 is not.
            Assert.True(((SourceCapabilities)device.CapabilitiesForSource(new SourceIdentificationInformation("Dev1/1", 1007))).IsSourceInUse);
            Assert.False(((SourceCapabilities)device.CapabilitiesForSource(new SourceIdentificationInformation("Dev1/0", 1007))).IsSourceInUse);

            // Emptying the driver's reply clears the in-use state. IsDeviceInUse therefore asks
            // the driver again on each read rather than keeping its first answer.
            driver.Json = string.Empty;
            Assert.False(device.IsDeviceInUse);
        }

        [Fact]
        public void DemoModeShowsASimulatedSmu()
        {
            string name;
            ulong productId;

            // Demo mode reports a fixed device name and product number.
            Assert.True(new DriverFactory().TryGetDemoModeDeviceInformation(out name, out productId));
            Assert.Equal("Simulated SMU", name);
            Assert.Equal(1973798084UL, productId);
        }
    }
}
